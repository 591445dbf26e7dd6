using System.Text;

using ImmGate.Base.Network.Tlv;

using StormApi.Serializers;

using StormTypes;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Resources;
using StormTypes.Messages.FromServer.World;

using Xunit;

namespace StormApi.Tests
{
    public class SerializerTests
    {
        [Fact]
        public void DefaultSerializerRoundTripsWithAndWithoutCompression()
        {
            foreach (var compress in new[] { true, false })
            {
                var serializer = new DefaultStormSerializer(compress);
                var map = new MapSnapshotDto { CurrentCity = WorldCity.ForestCamp, CurrentBattlePoint = new WorldPointDto { City = WorldCity.ForestCamp, Index = 2, ChestIndex = 4 } };
                map.WorldPoints.Add(new WorldPointDto { City = WorldCity.ForestCamp, Index = 1, State = WorldPointState.ResearchInProgress, SecondsToFinishResearch = 600 });

                var bytes = serializer.SerializePacket(map);
                var back = (MapSnapshotDto)serializer.DeserializePacket(bytes, typeof(MapSnapshotDto));

                var text = Encoding.UTF8.GetString(bytes);
                Assert.Equal(!compress, text.StartsWith("{") && text.Contains("\"State\":\"ResearchInProgress\""));
                Assert.Equal(WorldCity.ForestCamp, back.CurrentCity);
                Assert.Equal(4, Assert.IsType<WorldPointDto>(back.CurrentBattlePoint).ChestIndex);
                var point = Assert.Single(back.WorldPoints);
                Assert.Equal(WorldPointState.ResearchInProgress, point.State);
                Assert.InRange(point.SecondsToFinishResearch, 598, 600);
                Assert.Equal("MapSnapshotDto", back.JTypeName);
            }
        }

        [Fact]
        public void CompressionShrinksRepetitivePackets()
        {
            var text = new TextNotificationDto { Message = new string('a', 5000) };

            var plain = new DefaultStormSerializer(false).SerializePacket(text);
            var packed = new DefaultStormSerializer(true).SerializePacket(text);

            Assert.True(packed.Length < plain.Length / 10);
        }

        [Fact]
        public void TinyJsonRoundTrips()
        {
            var serializer = new TinyJsonSerializer();
            var resources = new ResourcesSnapshotDto { Coins = 7, Mushrooms = 3 };
            resources.AvailableResources.Set(StormResource.Iron, 5);

            var back = (ResourcesSnapshotDto)serializer.DeserializePacket(serializer.SerializePacket(resources), typeof(ResourcesSnapshotDto));

            Assert.Equal(7, back.Coins);
            Assert.Equal(3, back.Mushrooms);
            Assert.Equal(5, back.AvailableResources[StormResource.Iron]);
        }

        [Fact]
        public void MaintainerResolvesTheTypeFromJTypeName()
        {
            var maintainer = new StormObjectMaintainer(new DefaultStormSerializer());
            var bytes = maintainer.SerializePacket(AuthSuccessMessage.From("p1"));

            var type = maintainer.GetDotNetTypeFrom(new NetworkTlvPacket(bytes));

            Assert.Equal(typeof(AuthSuccessMessage), type);
            Assert.Equal("p1", ((AuthSuccessMessage)maintainer.DeserializePacket(bytes, type)).PlayerId);
        }
    }
}
