using System;
using Assets.Scripts.Shared;
using ImmGate.Base.Events;
using StormApi;
using StormApi.EventProcessing;
using StormTypes;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Messages;
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromServer.Basic;
using UnityEngine;

namespace Assets.Scripts.GameEntities
{
    /// <summary>
    /// The game's one connection to the server and its feature blocks. Server messages wait in a
    /// queue until StormApiWrapper pumps them on the main thread; the blocks send through this
    /// world, so they keep working when Reconnect swaps the client.
    /// </summary>
    public sealed class GameWorld : StormWorld, IStormMessageSender
    {
        public const string ServerHostSetting = "ServerHost";
        public const string ServerPortSetting = "ServerPort";

        private static GameWorld instance;

        private readonly EventManager events = new EventManager();
        private readonly MainThreadEmitter emitter = new MainThreadEmitter();
        private IAsyncResult lastSend;

        /// <summary>
        /// Made on first use, which loads the game's settings and connects.
        /// </summary>
        public static GameWorld Instance
        {
            get
            {
                if (instance == null)
                {
                    GameSettings.LoadSettings();
                    instance = new GameWorld();
                    instance.Connect();
                }
                return instance;
            }
        }

        public PlayerApiBlock Player { get; }
        public WorldMapApiBlock WorldMap { get; }
        public DailyShopApiBlock DayliShop { get; }
        public ResourcesApiBlock Resources { get; }
        public AchievesApiBlock Achieves { get; }
        public TrainingApiBlock Training { get; }
        public TutorialApiBlock Tutorial { get; }
        public BattleApiBlock Battle { get; }
        public QuestsApiBlock Quests { get; }
        public DebugApiBlock Debug { get; }

        public bool IsLoggedIn => IsOnline && !string.IsNullOrEmpty(LoggedPlayerId);

        public bool UpdateRequired { get; private set; }

        public bool ServerOnMaintenance { get; private set; }

        private GameWorld()
        {
            Player = new PlayerApiBlock(emitter, this);
            WorldMap = new WorldMapApiBlock(emitter, this);
            DayliShop = new DailyShopApiBlock(emitter, this);
            Resources = new ResourcesApiBlock(emitter, this);
            Achieves = new AchievesApiBlock(emitter, this);
            Training = new TrainingApiBlock(emitter, this);
            Tutorial = new TutorialApiBlock(emitter, this);
            Battle = new BattleApiBlock(emitter, this);
            Quests = new QuestsApiBlock(emitter, this);
            Debug = new DebugApiBlock(emitter, this);

            MessageReceived += OnServerMessage;
            OnConnected += sender => NotifyTokenData(CreateToken());
        }

        /// <summary>
        /// Signs in to the platform, then connects to the server of the settings.
        /// </summary>
        private void Connect()
        {
            Social.localUser.Authenticate(success =>
                ConnectAsync(PlayerPrefs.GetString(ServerHostSetting, "127.0.0.1"), PlayerPrefs.GetInt(ServerPortSetting, 31809)));
        }

        /// <summary>
        /// Drops the connection and signs in again on a new client.
        /// </summary>
        public void Reconnect()
        {
            // A request just sent, such as the new language's preferences, leaves before the drop.
            lastSend?.AsyncWaitHandle.WaitOne(1000);
            Disconnect();
            UpdateRequired = ServerOnMaintenance = false;
            lock (events)
            {
                events.Clear();
            }
            SetupNewClient(new StormNetClient(Maintainer));
            Connect();
        }

        /// <summary>
        /// Hands the oldest waiting server message to the blocks; false when none waits.
        /// </summary>
        public bool PumpEvent()
        {
            ProtocolMessageBase message;
            lock (events)
            {
                message = events.DequeueEvent();
            }
            if (message == null)
            {
                return false;
            }
            emitter.Raise(message);
            return true;
        }

        private void OnServerMessage(object sender, ProtocolMessageBase message)
        {
            var basic = message as BasicMessage;
            if (basic != null && basic.MessageType == BasicMessageType.UpdateRequired)
            {
                UpdateRequired = true;
            }
            if (basic != null && basic.MessageType == BasicMessageType.ServerOnMaintenance)
            {
                ServerOnMaintenance = true;
            }
            lock (events)
            {
                events.QueueEvent(message);
            }
        }

        private static TokenData CreateToken()
        {
            return new TokenData
            {
                UniqueDeviceId = SystemInfo.deviceUniqueIdentifier,
                SocialUid = Social.localUser.id ?? string.Empty,
                SocialUserName = Social.localUser.userName ?? string.Empty,
                Platform = Application.platform == RuntimePlatform.Android ? StormRuntimePlatform.Android
                    : Application.platform == RuntimePlatform.IPhonePlayer ? StormRuntimePlatform.IPhonePlayer
                    : StormRuntimePlatform.Unknown,
                DeviceLanguage = Translations.language,
                Version = Application.version,
                ApiVersion = TokenData.LatestKnownApiVersion
            };
        }

        void IStormMessageSender.SendMessage(ProtocolMessageBase message)
        {
            Client.SendMessage(message);
        }

        IAsyncResult IStormMessageSender.SendMessageAsync(ProtocolMessageBase message)
        {
            return lastSend = Client.SendMessageAsync(message);
        }

        /// <summary>
        /// The blocks' source of messages: raised only from PumpEvent, on the main thread.
        /// </summary>
        private sealed class MainThreadEmitter : IPmbMessageEmitter
        {
            public event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;

            public void Raise(ProtocolMessageBase message)
            {
                MessageReceived?.Invoke(this, message);
            }
        }
    }
}
