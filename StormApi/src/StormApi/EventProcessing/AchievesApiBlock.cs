/*
 * Keeps the latest achievements snapshot pushed by the server and relays achievement level changes
 * to subscribers of OnAchieveUpdated, while improve requests go out through the sender held by the
 * base block.
 */
using ImmGate.Base.Events;

using StormTypes;
using StormTypes.Entities.Achieves;
using StormTypes.Messages.FromClient.Achieves;
using StormTypes.Messages.FromServer.Achieves;

namespace StormApi.EventProcessing
{
    public class AchievesApiBlock : BaseApiBlock
    {
        #region Events
        public event ImmGateEventHandler<AchieveLevelChangedMessage> OnAchieveUpdated;
        #endregion

        public AchievesDto Achieves { get; private set; } = new AchievesDto();

        public AchievesApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client)
            : base(messageEmitter, client)
        {
            this.RegisterType<AchievesDto>(x =>
                                               {
                                                   // Each snapshot replaces the previous object whole;
                                                   // until the first one arrives, Achieves is an empty
                                                   // AchievesDto rather than null.
                                                   this.Achieves = x;
                                               });
            this.RegisterType<AchieveLevelChangedMessage>(x =>
                                                          {
                                                              // Raised with this block as sender; nothing happens
                                                              // if no one has subscribed.
                                                              this.OnAchieveUpdated?.Invoke(this,
                                                                                            x);
                                                          });
        }

        public void NotifyImproveAchieve(AchieveImproveRequest air)
        {
            this.client.SendMessageAsync(air);
        }
    }
}
