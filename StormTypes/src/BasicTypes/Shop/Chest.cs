/*
 * Plain chest definition; Type starts as ChestType.Incorrect and all amounts at zero until set.
 */
namespace StormTypes.BasicTypes.Shop
{
    public class Chest
    {
        public int Price;

        public ChestType Type = ChestType.Incorrect;

        public int Coins = 0;

        public int ScrolsAmount = 0;

        public int FragmentAmount = 0;

        public int ResourceAmount = 0;
         
    }
}
