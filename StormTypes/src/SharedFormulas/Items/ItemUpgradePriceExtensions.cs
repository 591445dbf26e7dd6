/*
 * Turns a StormItem into its upgrade cost through one private Dictionary: the static constructor
 * fills it with 225 fixed rows, nine class blocks of 25, and ToUpgradePrice reads it with
 * ContainsKey and then the indexer, returning null for an item with no row. The runtime runs the
 * static constructor before the first call to ToUpgradePrice, so every lookup sees the full table.
 * Each row is built by ItemUpgradePriceRecord.Weapon or ItemUpgradePriceRecord.Item from a gold
 * amount and three resource amounts, with a fragment kind and count added for weapon rows. After
 * construction no code in the class writes to the table again.
 */
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities.Items;
using System.Collections.Generic;

namespace StormTypes.SharedFormulas.Items
{
    /// <summary>
    /// Read-only lookup from an item to its upgrade price. Every price lives in one static table
    /// filled once when the type is first touched; nothing outside this class can reach the table
    /// to change it.
    /// </summary>
    public static class ItemUpgradePriceExtensions
    {
        /// <summary>
        /// Keys are StormItem values. An item left out here makes ToUpgradePrice return null, which
        /// is not the same as a price of zero.
        /// </summary>
        private static readonly Dictionary<StormItem, ItemUpgradePriceRecord> priceTable;

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a key it already holds. Here that would
        /// happen inside the static constructor, so the first use of ToUpgradePrice would throw
        /// TypeInitializationException and every later call would fail the same way. Each StormItem
        /// may appear only once in this list.
        /// </summary>
        static ItemUpgradePriceExtensions()
        {
            // Each class block below holds five entries per tier, G0 to G4: one Weapon record with
            // a fragment kind, then four Item records. Within a class, every weapon uses the same
            // fragment kind.
            priceTable = new Dictionary<StormItem, ItemUpgradePriceRecord>();
            // The zero-cost G0 rows are kept on purpose: they make ToUpgradePrice return an
            // all-zero record rather than null. Removing one changes what callers get for that
            // item.
            priceTable.Add(StormItem.AssasinNishadG0CommonKnives, ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Knife ,0));
            // Item rows take the same gold and three resource pairs as Weapon, minus the fragment
            // kind and count. In every priced tier of this block the third Item row carries the
            // most gold and the second the least, for example 358 against 94 at G1.
            priceTable.Add(StormItem.AssasinNishadG0Barrette, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            // An OrdinaryBandage row sits in this second Item position of the G0 group in all nine
            // class blocks, each under its own class-prefixed StormItem, so like-named items stay
            // separate keys with separate prices.
            priceTable.Add(StormItem.AssasinNishadG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AssasinNishadG0LightDress, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            // An OrdinaryFootwear row closes the G0 group of all nine blocks; the row after it
            // starts G1, whose weapon row is the first in the block with any nonzero amount.
            priceTable.Add(StormItem.AssasinNishadG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // Arguments in order: gold, then three (resource, amount) pairs, then for Weapon the
            // fragment kind and fragment count. Here the upgrade costs 940 gold, 2 Cloth, 7 Iron,
            // 0 Leather and 4 Knife fragments. Resources and amounts are passed as pairs, so
            // putting a resource in another slot pairs it with that slot's amount.
            priceTable.Add(StormItem.AssasinNishadG1LightKnives, ItemUpgradePriceRecord.Weapon(940,
                StormResource.Cloth, 2, StormResource.Iron, 7, StormResource.Leather, 0,
                ItemFragment.Knife, 4));
            // In these rows the second gold figure, for the gloves, is half of the first, for the
            // head piece: 188 and 94 here, 528 and 260 at G2, 1350 and 670 at G3.
            priceTable.Add(StormItem.AssasinNishadG1SilkMask, ItemUpgradePriceRecord.Item(188,
                StormResource.Cloth, 5, StormResource.Iron, 1, StormResource.Leather, 3));
            // The G1 Item gold of this block, from highest: 358, 188, 140, 94. With the 940 weapon
            // the five G1 rows add up to 1720 gold.
            priceTable.Add(StormItem.AssasinNishadG1LightGloves, ItemUpgradePriceRecord.Item(94,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 1));
            // Cloth makes up 12 of the 18 resource units in this row (12 + 2 + 4), the largest
            // Cloth share of any G1 Item row in this block.
            priceTable.Add(StormItem.AssasinNishadG1SilkCostume, ItemUpgradePriceRecord.Item(358,
                StormResource.Cloth, 12, StormResource.Iron, 2, StormResource.Leather, 4));
            // The mix of 3 Cloth, 1 Iron and 2 Leather is shared by the G1 boot rows of the
            // AttarianBowgirl, AzgarSlinger and TorionArbalester blocks, at 140, 150 and 150 gold.
            priceTable.Add(StormItem.AssasinNishadG1LightBoots, ItemUpgradePriceRecord.Item(140,
                StormResource.Cloth, 3, StormResource.Iron, 1, StormResource.Leather, 2));

            // Across classes the weapon fragment count depends only on the tier: 0 at G0, 4 at G1,
            // 10 at G2, 20 at G3 and 50 at G4.
            priceTable.Add(StormItem.AssasinNishadG2BronzeKnives, ItemUpgradePriceRecord.Weapon(2800,
                StormResource.Cloth, 6, StormResource.Iron, 13, StormResource.Leather, 0,
                ItemFragment.Knife, 10));
            // From G1 to G2 this head row's gold grows from 188 to 528, about 2.8 times, while the
            // weapon grows from 940 to 2800, about 3 times.
            priceTable.Add(StormItem.AssasinNishadG2BlackMask, ItemUpgradePriceRecord.Item(528,
                StormResource.Cloth, 11, StormResource.Iron, 1, StormResource.Leather, 3));
            // Iron in this block's Item rows never exceeds 14, the figure of the G4 hood and
            // armor, while Cloth or Leather supply the bulk of every Item row.
            priceTable.Add(StormItem.AssasinNishadG2LeatherGloves, ItemUpgradePriceRecord.Item(260,
                StormResource.Cloth, 5, StormResource.Iron, 2, StormResource.Leather, 3));
            // The five G2 rows of this block add up to 5000 gold: 2800 + 528 + 260 + 1012 + 400.
            // The AttarianBowgirl, AzgarBerserker, IshmarGladiator and TuanIronclad blocks reach
            // the same G2 total; the other four come to 4998.
            priceTable.Add(StormItem.AssasinNishadG2BlackСostume, ItemUpgradePriceRecord.Item(1012,
                StormResource.Cloth, 20, StormResource.Iron, 6, StormResource.Leather, 8));
            // The mix of 4 Cloth, 3 Iron and 7 Leather recurs in the G2 boot rows of the
            // AzgarBerserker, IshmarGladiator, TorionArbalester and TorionShieldBearer blocks, at
            // 470, 470, 430 and 500 gold.
            priceTable.Add(StormItem.AssasinNishadG2LeatherBoots, ItemUpgradePriceRecord.Item(400,
                StormResource.Cloth, 4, StormResource.Iron, 3, StormResource.Leather, 7));

            // The G3 weapon rows of all nine blocks each ask 40 resource units in total; here 12
            // Cloth and 28 Iron. Cloth in this block's weapons doubles exactly each tier from G2
            // (6, 12, 24), and Iron doubles from G3 to G4 (28 to 56).
            priceTable.Add(StormItem.AssasinNishadG3TearingKnifes, ItemUpgradePriceRecord.Weapon(6200,
                StormResource.Cloth, 12, StormResource.Iron, 28, StormResource.Leather, 0,
                ItemFragment.Knife, 20));
            // The G3 head rows of all nine blocks each total 44 resource units; here 30 + 4 + 10,
            // with the largest Cloth amount of any of those nine rows.
            priceTable.Add(StormItem.AssasinNishadG3IshmarPirateMask, ItemUpgradePriceRecord.Item(1350,
                StormResource.Cloth, 30, StormResource.Iron, 4, StormResource.Leather, 10));
            // The four G3 Item rows total 1350 + 670 + 2580 + 1000 = 5600 gold; with the 6200
            // weapon the tier comes to 11800.
            priceTable.Add(StormItem.AssasinNishadG3IshmarPirateBracers, ItemUpgradePriceRecord.Item(670,
                StormResource.Cloth, 8, StormResource.Iron, 4, StormResource.Leather, 12));
            // The G3 body rows of all nine blocks each total 86 resource units, here 40 + 8 + 38;
            // they differ only in how the 86 are split among Cloth, Iron and Leather.
            priceTable.Add(StormItem.AssasinNishadG3IshmarPirateArmor, ItemUpgradePriceRecord.Item(2580,
                StormResource.Cloth, 40, StormResource.Iron, 8, StormResource.Leather, 38));
            // Boots at 1000 gold ask 34 units: 14 Cloth, 5 Iron and 15 Leather. From G3 to G4 this
            // row's gold goes to 2700, 2.7 times, close to the weapon's rise.
            priceTable.Add(StormItem.AssasinNishadG3IshmarPirateBoots, ItemUpgradePriceRecord.Item(1000,
                StormResource.Cloth, 14, StormResource.Iron, 5, StormResource.Leather, 15));

            // The G4 weapon costs 17000 gold and 50 fragments. The G3 weapon at 6200 gold needs
            // 20, so the gold rises about 2.7 times while the fragments rise 2.5 times.
            priceTable.Add(StormItem.AssasinNishadG4IronKnives, ItemUpgradePriceRecord.Weapon(17000,
                StormResource.Cloth, 24, StormResource.Iron, 56, StormResource.Leather, 0,
                ItemFragment.Knife, 50));
            // At G4 Leather is the largest amount in every Item row of this block, 62, 24, 94 and
            // 32, whereas at G3 Cloth led the head row with 30 against 10.
            priceTable.Add(StormItem.AssasinNishadG4RuggedLeatherHood, ItemUpgradePriceRecord.Item(3600,
                StormResource.Cloth, 24, StormResource.Iron, 14, StormResource.Leather, 62));
            // 1800 is exactly half the hood's 3600. The G4 hand rows of all nine blocks each total
            // 50 resource units, here 18 + 8 + 24.
            priceTable.Add(StormItem.AssasinNishadG4RuggedLeatherBracers, ItemUpgradePriceRecord.Item(1800,
                StormResource.Cloth, 18, StormResource.Iron, 8, StormResource.Leather, 24));
            // The G4 body rows of all nine blocks each total 180 resource units, here 72 + 14 +
            // 94, and 6900 is the most gold of any Item row in this block.
            priceTable.Add(StormItem.AssasinNishadG4RuggedLeatherArmor, ItemUpgradePriceRecord.Item(6900,
                StormResource.Cloth, 72, StormResource.Iron, 14, StormResource.Leather, 94));
            // The G4 boot rows of all nine blocks each total 70 units, here 28 + 10 + 32. The five
            // G4 rows of this block add up to 17000 + 3600 + 1800 + 6900 + 2700 = 32000 gold.
            priceTable.Add(StormItem.AssasinNishadG4RuggedLeatherBoots, ItemUpgradePriceRecord.Item(2700,
                StormResource.Cloth, 28, StormResource.Iron, 10, StormResource.Leather, 32));

            // A new class block. Its weapon fragments are Bow.
            priceTable.Add(StormItem.AttarianBowgirlG0CommonBow, ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Bow, 0));
            // Each of these zero rows still passes Cloth, Iron and Leather in the usual three
            // slots, so the G0 Item rows keep the same argument shape as every priced Item row.
            priceTable.Add(StormItem.AttarianBowgirlG0Flower, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AttarianBowgirlG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            // SimpleClothes fills this third G0 Item position in eight of the nine blocks; the
            // AssasinNishad block has LightDress there instead.
            priceTable.Add(StormItem.AttarianBowgirlG0SimpleClothes, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AttarianBowgirlG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // Every gold figure in this block, G0 to G4, equals the row in the same position of
            // the AssasinNishad block, 940 here; the two blocks differ only in resource amounts
            // and fragment kind, so a gold change made in one leaves the other as it was.
            priceTable.Add(StormItem.AttarianBowgirlG1ShortBow, ItemUpgradePriceRecord.Weapon(940,
                StormResource.Cloth, 4, StormResource.Iron, 0, StormResource.Leather, 5,
                ItemFragment.Bow, 4));
            // Cloth leads the headband with 7 of 10 units, while the AssasinNishad G1 head row at
            // the same 188 gold splits its 9 units as 5, 1 and 3.
            priceTable.Add(StormItem.AttarianBowgirlG1Headband, ItemUpgradePriceRecord.Item(188,
                StormResource.Cloth, 7, StormResource.Iron, 1, StormResource.Leather, 2));
            // At 94 gold and 4 units (1 + 1 + 2) this is the cheapest priced row in the block;
            // only the zero-cost G0 rows come lower.
            priceTable.Add(StormItem.AttarianBowgirlG1WristBandage, ItemUpgradePriceRecord.Item(94,
                StormResource.Cloth, 1, StormResource.Iron, 1, StormResource.Leather, 2));
            // The tunic asks 18 units, as many as the AssasinNishad G1 body row, but moves one
            // unit from Cloth to Leather: 11 and 5 against 12 and 4.
            priceTable.Add(StormItem.AttarianBowgirlG1LightTunic, ItemUpgradePriceRecord.Item(358,
                StormResource.Cloth, 11, StormResource.Iron, 2, StormResource.Leather, 5));
            priceTable.Add(StormItem.AttarianBowgirlG1LightBoots, ItemUpgradePriceRecord.Item(140,
                StormResource.Cloth, 3, StormResource.Iron, 1, StormResource.Leather, 2));

            // Iron is 0 in every weapon row of this block, while Cloth doubles exactly each tier,
            // 4, 8, 16, 32, and Leather runs 5, 11, 24, 48.
            priceTable.Add(StormItem.AttarianBowgirlG2LongBow, ItemUpgradePriceRecord.Weapon(2800,
                StormResource.Cloth, 8, StormResource.Iron, 0, StormResource.Leather, 11,
                ItemFragment.Bow, 10));
            // Head row at 528 gold for 20 units: 10 Cloth, 3 Iron, 7 Leather; the AssasinNishad G2
            // head row at the same gold asks 15 units (11, 1, 3).
            priceTable.Add(StormItem.AttarianBowgirlG2ClothHelmet, ItemUpgradePriceRecord.Item(528,
                StormResource.Cloth, 10, StormResource.Iron, 3, StormResource.Leather, 7));
            // The gloves split 10 units almost evenly, 3 Cloth, 3 Iron and 4 Leather, for 260
            // gold, just under half the 528 head row.
            priceTable.Add(StormItem.AttarianBowgirlG2LaceUpGloves, ItemUpgradePriceRecord.Item(260,
                StormResource.Cloth, 3, StormResource.Iron, 3, StormResource.Leather, 4));
            // The tunic's 1012 gold is nearly twice the 528 head row and close to four times the
            // 260 gloves.
            priceTable.Add(StormItem.AttarianBowgirlG2LaceUpTunic, ItemUpgradePriceRecord.Item(1012,
                StormResource.Cloth, 18, StormResource.Iron, 5, StormResource.Leather, 10));
            // These boots swap the Cloth and Leather of the AssasinNishad G2 boots, 7 and 4 here
            // against 4 and 7 there, with Iron at 2 instead of 3, at the same 400 gold.
            priceTable.Add(StormItem.AttarianBowgirlG2LaceUpBoots, ItemUpgradePriceRecord.Item(400,
                StormResource.Cloth, 7, StormResource.Iron, 2, StormResource.Leather, 4));

            // The 40 units of this G3 weapon row are 16 Cloth and 24 Leather, a 2 to 3 split that
            // the G4 row keeps at 32 and 48.
            priceTable.Add(StormItem.AttarianBowgirlG3RecurveBow, ItemUpgradePriceRecord.Weapon(6200,
                StormResource.Cloth, 16, StormResource.Iron, 0, StormResource.Leather, 24,
                ItemFragment.Bow, 20));
            // Same 1350 gold and 4 Iron as the AssasinNishad G3 head row, but 18 Cloth and 22
            // Leather in place of 30 and 10.
            priceTable.Add(StormItem.AttarianBowgirlG3LeatherHat, ItemUpgradePriceRecord.Item(1350,
                StormResource.Cloth, 18, StormResource.Iron, 4, StormResource.Leather, 22));
            // This row matches AssasinNishadG3IshmarPirateBracers in every argument: 670 gold, 8
            // Cloth, 4 Iron, 12 Leather.
            priceTable.Add(StormItem.AttarianBowgirlG3LeatherBracers, ItemUpgradePriceRecord.Item(670,
                StormResource.Cloth, 8, StormResource.Iron, 4, StormResource.Leather, 12));
            // Armor here is 34 Cloth, 8 Iron and 44 Leather, the same amounts the AzgarSlinger G3
            // jacket asks, though that row costs 2670 gold against 2580 here.
            priceTable.Add(StormItem.AttarianBowgirlG3LeatherArmor, ItemUpgradePriceRecord.Item(2580,
                StormResource.Cloth, 34, StormResource.Iron, 8, StormResource.Leather, 44));
            // Boots: 1000 gold for 12 Cloth, 4 Iron and 18 Leather. G3 gold in this block totals
            // 11800, as in the AssasinNishad block.
            priceTable.Add(StormItem.AttarianBowgirlG3LeatherBoots, ItemUpgradePriceRecord.Item(1000,
                StormResource.Cloth, 12, StormResource.Iron, 4, StormResource.Leather, 18));

            // The G4 weapon takes 32 Cloth and 48 Leather where the AssasinNishad G4 weapon takes
            // 24 Cloth and 56 Iron; both total 80 units at the same 17000 gold.
            priceTable.Add(StormItem.AttarianBowgirlG4HeavyRecurveBow, ItemUpgradePriceRecord.Weapon(17000,
                StormResource.Cloth, 32, StormResource.Iron, 0, StormResource.Leather, 48,
                ItemFragment.Bow, 50));
            // The hat's 100 units are 38 Cloth, 10 Iron and 52 Leather; the AssasinNishad G4 hood,
            // also 3600 gold and 100 units, weighs Leather heavier at 62.
            priceTable.Add(StormItem.AttarianBowgirlG4RuggedLeatherHat, ItemUpgradePriceRecord.Item(3600,
                StormResource.Cloth, 38, StormResource.Iron, 10, StormResource.Leather, 52));
            // Bracers: 18 Cloth, 10 Iron, 22 Leather, the 50-unit G4 hand total, at half the hat's
            // 3600 gold.
            priceTable.Add(StormItem.AttarianBowgirlG4RuggedLeatherBracers, ItemUpgradePriceRecord.Item(1800,
                StormResource.Cloth, 18, StormResource.Iron, 10, StormResource.Leather, 22));
            // Leather 94 matches the AssasinNishad G4 armor exactly; the two rows differ by two
            // units moved from Iron to Cloth, 74 and 12 against 72 and 14.
            priceTable.Add(StormItem.AttarianBowgirlG4RuggedLeatherArmor, ItemUpgradePriceRecord.Item(6900,
                StormResource.Cloth, 74, StormResource.Iron, 12, StormResource.Leather, 94));
            // Boots at 2700 gold: 26 + 8 + 36 = 70 units. The G4 rows here total 32000 gold,
            // matching the AssasinNishad block.
            priceTable.Add(StormItem.AttarianBowgirlG4RuggedLeatherBoots, ItemUpgradePriceRecord.Item(2700,
                StormResource.Cloth, 26, StormResource.Iron, 8, StormResource.Leather, 36));

            // A new class block. Its weapon fragments are Axe.
            priceTable.Add(StormItem.AzgarBerserkerG0StoneAxes, ItemUpgradePriceRecord.Weapon(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0,
                ItemFragment.Axe, 0));
            priceTable.Add(StormItem.AzgarBerserkerG0Earring, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AzgarBerserkerG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AzgarBerserkerG0SimpleClothes, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AzgarBerserkerG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // The G1 weapon asks 2 Cloth and 7 Iron, but from G2 on the weapon rows of this block
            // drop Cloth to 0 and take Leather instead: 4, 8 and 20, beside Iron at 15, 32 and 60.
            priceTable.Add(StormItem.AzgarBerserkerG1CopperAxes, ItemUpgradePriceRecord.Weapon(840,
                StormResource.Cloth, 2, StormResource.Iron, 7, StormResource.Leather, 0,
                ItemFragment.Axe, 4));
            // Head 210 and bracers 105 stand exactly two to one; Leather leads the head row with 7
            // of 10 units.
            priceTable.Add(StormItem.AzgarBerserkerG1BearHelmet, ItemUpgradePriceRecord.Item(210,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 7));
            // Bracers: 6 units, 2 + 1 + 3, for 105 gold.
            priceTable.Add(StormItem.AzgarBerserkerG1FurBracers, ItemUpgradePriceRecord.Item(105,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 3));
            // FurBelt holds the third Item position, which carries the most Item gold in each
            // priced tier of this block: 400, 1196, 2760 and 7700. Every argument matches
            // IshmarGladiatorG1LightLeatherSpaulder.
            priceTable.Add(StormItem.AzgarBerserkerG1FurBelt, ItemUpgradePriceRecord.Item(400,
                StormResource.Cloth, 5, StormResource.Iron, 2, StormResource.Leather, 11));
            // The five G1 rows add up to 840 + 210 + 105 + 400 + 160 = 1715 gold, five less than
            // the AssasinNishad G1 total of 1720.
            priceTable.Add(StormItem.AzgarBerserkerG1FurBoots, ItemUpgradePriceRecord.Item(160,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 3));

            // From here on the weapon rows of this block ask no Cloth: 15 Iron and 4 Leather at
            // G2, rising to 60 and 20 at G4.
            priceTable.Add(StormItem.AzgarBerserkerG2BronzeAxes, ItemUpgradePriceRecord.Weapon(2400,
                StormResource.Cloth, 0, StormResource.Iron, 15, StormResource.Leather, 4,
                ItemFragment.Axe, 10));
            // The riveted helmet splits its 20 units 5, 5 and 10 for 624 gold.
            priceTable.Add(StormItem.AzgarBerserkerG2RivetedFurHelmet, ItemUpgradePriceRecord.Item(624,
                StormResource.Cloth, 5, StormResource.Iron, 5, StormResource.Leather, 10));
            priceTable.Add(StormItem.AzgarBerserkerG2RivetedFurBracers, ItemUpgradePriceRecord.Item(310,
                StormResource.Cloth, 2, StormResource.Iron, 3, StormResource.Leather, 5));
            // The belt's 1196 gold is the most of this tier's Item rows; Leather, 18 of its 35
            // units, is its largest share.
            priceTable.Add(StormItem.AzgarBerserkerG2RivetedFurBelt, ItemUpgradePriceRecord.Item(1196,
                StormResource.Cloth, 10, StormResource.Iron, 7, StormResource.Leather, 18));
            // G2 totals 2400 + 624 + 310 + 1196 + 470 = 5000 gold, the same as the AssasinNishad
            // G2 tier although no gold figure of the two tiers matches.
            priceTable.Add(StormItem.AzgarBerserkerG2RivetedFurBoots, ItemUpgradePriceRecord.Item(470,
                StormResource.Cloth, 4, StormResource.Iron, 3, StormResource.Leather, 7));

            // Apart from the fragment kind this row matches IshmarGladiatorG3DoubleEdgedSwords
            // argument for argument; the same holds for the two G4 weapon rows, 16000 gold, 60
            // Iron and 20 Leather.
            priceTable.Add(StormItem.AzgarBerserkerG3TearingAxes, ItemUpgradePriceRecord.Weapon(5800,
                StormResource.Cloth, 0, StormResource.Iron, 32, StormResource.Leather, 8,
                ItemFragment.Axe, 20));
            // Head row: 14 Cloth, 18 Iron, 12 Leather, the 44-unit G3 head total, at 1440 gold,
            // exactly twice the bracers' 720.
            priceTable.Add(StormItem.AzgarBerserkerG3BronzeHelmet, ItemUpgradePriceRecord.Item(1440,
                StormResource.Cloth, 14, StormResource.Iron, 18, StormResource.Leather, 12));
            // The bracers split 24 units evenly, 8 of each resource.
            priceTable.Add(StormItem.AzgarBerserkerG3BronzeBracers, ItemUpgradePriceRecord.Item(720,
                StormResource.Cloth, 8, StormResource.Iron, 8, StormResource.Leather, 8));
            // Belt: 32 + 24 + 30 = 86 units for 2760 gold. The G3 rows of this block total 5800 +
            // 1440 + 720 + 2760 + 1080 = 11800 gold.
            priceTable.Add(StormItem.AzgarBerserkerG3BronzeBelt, ItemUpgradePriceRecord.Item(2760,
                StormResource.Cloth, 32, StormResource.Iron, 24, StormResource.Leather, 30));
            priceTable.Add(StormItem.AzgarBerserkerG3BronzeBoots, ItemUpgradePriceRecord.Item(1080,
                StormResource.Cloth, 14, StormResource.Iron, 8, StormResource.Leather, 12));

            // The G4 weapon asks 60 Iron and 20 Leather for 16000 gold; against the G3 row's 32
            // and 8, Iron a little under doubles and Leather rises 2.5 times.
            priceTable.Add(StormItem.AzgarBerserkerG4IronAxes, ItemUpgradePriceRecord.Weapon(16000,
                StormResource.Cloth, 0, StormResource.Iron, 60, StormResource.Leather, 20,
                ItemFragment.Axe, 50));
            // Helmet: 38 Cloth, 40 Iron, 22 Leather, 100 units, for 4000 gold.
            priceTable.Add(StormItem.AzgarBerserkerG4IronHelmet, ItemUpgradePriceRecord.Item(4000,
                StormResource.Cloth, 38, StormResource.Iron, 40, StormResource.Leather, 22));
            // These bracers match IshmarGladiatorG4BronzeBracers in every argument: 2000 gold, 16
            // Cloth, 18 Iron, 16 Leather.
            priceTable.Add(StormItem.AzgarBerserkerG4IronBracers, ItemUpgradePriceRecord.Item(2000,
                StormResource.Cloth, 16, StormResource.Iron, 18, StormResource.Leather, 16));
            // Armor: 62 + 64 + 54 = 180 units for 7700 gold.
            priceTable.Add(StormItem.AzgarBerserkerG4IronArmor, ItemUpgradePriceRecord.Item(7700,
                StormResource.Cloth, 62, StormResource.Iron, 64, StormResource.Leather, 54));
            // The five G4 rows add up to 16000 + 4000 + 2000 + 7700 + 3100 = 32800 gold, 800 more
            // than the AssasinNishad G4 tier.
            priceTable.Add(StormItem.AzgarBerserkerG4IronBoots, ItemUpgradePriceRecord.Item(3100,
                StormResource.Cloth, 28, StormResource.Iron, 18, StormResource.Leather, 24));

            // A new class block. Its weapon fragments are Bullet.
            priceTable.Add(StormItem.AzgarSlingerG0SimpleSling, ItemUpgradePriceRecord.Weapon(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0,
                ItemFragment.Bullet, 0));
            // Bandage and OrdinaryBandage are added here as two keys; the static constructor
            // completes only if these two StormItem members have different values, since Add would
            // otherwise meet the same key twice.
            priceTable.Add(StormItem.AzgarSlingerG0Bandage, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AzgarSlingerG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AzgarSlingerG0SimpleClothes, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.AzgarSlingerG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0,
                StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // Every gold figure in this block, 880 here, equals the row in the same position of
            // the TorionArbalester block, at every tier.
            priceTable.Add(StormItem.AzgarSlingerG1WoolenSling, ItemUpgradePriceRecord.Weapon(880,
                StormResource.Cloth, 7, StormResource.Iron, 0, StormResource.Leather, 2,
                ItemFragment.Bullet, 4));
            // Every argument here matches TorionArbalesterG1LeatherHelmet: 200 gold, 5 Cloth, 1
            // Iron, 4 Leather.
            priceTable.Add(StormItem.AzgarSlingerG1RopeBandage, ItemUpgradePriceRecord.Item(200,
                StormResource.Cloth, 5, StormResource.Iron, 1, StormResource.Leather, 4));
            // Every argument here matches TorionArbalesterG1ThinWristStrap: 100 gold, 1 Cloth, 1
            // Iron, 2 Leather, exactly half the gold of the 200 head row.
            priceTable.Add(StormItem.AzgarSlingerG1RopeBracers, ItemUpgradePriceRecord.Item(100,
                StormResource.Cloth, 1, StormResource.Iron, 1, StormResource.Leather, 2));
            // The shirt shares its 388 gold with the TorionArbalester G1 tunic but not its mix:
            // 11, 2 and 5 here against 9, 5 and 4 there. G1 totals 880 + 200 + 100 + 388 + 150 =
            // 1718 gold.
            priceTable.Add(StormItem.AzgarSlingerG1RopeShirt, ItemUpgradePriceRecord.Item(388,
                StormResource.Cloth, 11, StormResource.Iron, 2, StormResource.Leather, 5));
            priceTable.Add(StormItem.AzgarSlingerG1RopeBoots, ItemUpgradePriceRecord.Item(150,
                StormResource.Cloth, 3, StormResource.Iron, 1, StormResource.Leather, 2));

            // Weapon rows of this block from G1 to G3 ask Cloth and Leather with no Iron: 7 and 2,
            // 12 and 7, 22 and 18.
            priceTable.Add(StormItem.AzgarSlingerG2LeatherSling, ItemUpgradePriceRecord.Weapon(2600,
                StormResource.Cloth, 12, StormResource.Iron, 0, StormResource.Leather, 7,
                ItemFragment.Bullet, 10));
            // Helmet: 10 Cloth, 4 Iron, 6 Leather, 20 units for 580 gold.
            priceTable.Add(StormItem.AzgarSlingerG2FurHelmet, ItemUpgradePriceRecord.Item(580,
                StormResource.Cloth, 10, StormResource.Iron, 4, StormResource.Leather, 6));
            // Bracers at 288 gold ask 5 + 2 + 3 = 10 units, half the helmet's 20.
            priceTable.Add(StormItem.AzgarSlingerG2FurBracers, ItemUpgradePriceRecord.Item(288,
                StormResource.Cloth, 5, StormResource.Iron, 2, StormResource.Leather, 3));
            // The vest's 1100 gold is the highest G2 Item gold here; Cloth is 18 of its 35 units.
            priceTable.Add(StormItem.AzgarSlingerG2FurVest, ItemUpgradePriceRecord.Item(1100,
                StormResource.Cloth, 18, StormResource.Iron, 5, StormResource.Leather, 12));
            // G2 totals 2600 + 580 + 288 + 1100 + 430 = 4998 gold.
            priceTable.Add(StormItem.AzgarSlingerG2FurSandals, ItemUpgradePriceRecord.Item(430,
                StormResource.Cloth, 4, StormResource.Iron, 2, StormResource.Leather, 8));

            // The G3 sling's 40 units are 22 Cloth and 18 Leather; the TorionArbalester G3 weapon
            // at the same 6000 gold keeps the 22 Cloth and puts its 18 on Iron.
            priceTable.Add(StormItem.AzgarSlingerG3CopperSling, ItemUpgradePriceRecord.Weapon(6000,
                StormResource.Cloth, 22, StormResource.Iron, 0, StormResource.Leather, 18,
                ItemFragment.Bullet, 20));
            // Hat: 14 Cloth, 8 Iron, 22 Leather, the same amounts as
            // TorionShieldBearerG3FortifiedHelmet, which costs 1500 gold against 1400 here.
            priceTable.Add(StormItem.AzgarSlingerG3QuiltedHat, ItemUpgradePriceRecord.Item(1400,
                StormResource.Cloth, 14, StormResource.Iron, 8, StormResource.Leather, 22));
            // 694 gold for 8 + 4 + 10 = 22 units, just under half the 1400 hat.
            priceTable.Add(StormItem.AzgarSlingerG3QuiltedBracers, ItemUpgradePriceRecord.Item(694,
                StormResource.Cloth, 8, StormResource.Iron, 4, StormResource.Leather, 10));
            // G3 Item gold here totals 1400 + 694 + 2670 + 1040 = 5804.
            priceTable.Add(StormItem.AzgarSlingerG3QuiltedJacket, ItemUpgradePriceRecord.Item(2670,
                StormResource.Cloth, 34, StormResource.Iron, 8, StormResource.Leather, 44));
            priceTable.Add(StormItem.AzgarSlingerG3QuiltedBoots, ItemUpgradePriceRecord.Item(1040,
                StormResource.Cloth, 12, StormResource.Iron, 8, StormResource.Leather, 14));

            // Like the TorionArbalester G4 weapon at the same 16800 gold, this row asks no
            // Leather; its mix is 60 Cloth and 20 Iron against that row's 44 and 32.
            priceTable.Add(StormItem.AzgarSlingerG4BronzeSling, ItemUpgradePriceRecord.Weapon(16800,
                StormResource.Cloth, 60, StormResource.Iron, 20, StormResource.Leather, 0,
                ItemFragment.Bullet, 50));
            // Helmet at 3800 gold: 44 Cloth, 14 Iron, 42 Leather, 100 units.
            priceTable.Add(StormItem.AzgarSlingerG4FortifiedHelmet, ItemUpgradePriceRecord.Item(3800,
                StormResource.Cloth, 44, StormResource.Iron, 14, StormResource.Leather, 42));
            // Gloves: 20 + 8 + 22 = 50 units for 1920 gold.
            priceTable.Add(StormItem.AzgarSlingerG4FortifiedGloves, ItemUpgradePriceRecord.Item(1920,
                StormResource.Cloth, 20, StormResource.Iron, 8, StormResource.Leather, 22));
            // The 88 Cloth in this jacket is the largest Cloth amount of any row in the table; the
            // whole row still totals the 180 units of every G4 body row.
            priceTable.Add(StormItem.AzgarSlingerG4FortifiedJacket, ItemUpgradePriceRecord.Item(7400,
                StormResource.Cloth, 88, StormResource.Iron, 16, StormResource.Leather, 76));
            // The mix of 28 Cloth, 18 Iron and 24 Leather also appears in the AzgarBerserker G4
            // boots at 3100 gold and, at the same 2880 gold, in the TorionArbalester G4 boots.
            priceTable.Add(StormItem.AzgarSlingerG4FortifiedBoots, ItemUpgradePriceRecord.Item(2880,
                StormResource.Cloth, 28, StormResource.Iron, 18, StormResource.Leather, 24));

            // A new class block. Its weapon fragments are Blade.
            priceTable.Add(StormItem.IshmarGladiatorG0CopperBlades, ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Blade, 0));
            // As in the AzgarSlinger block, Bandage and OrdinaryBandage are both added here; the
            // table fills only if they are different StormItem values.
            priceTable.Add(StormItem.IshmarGladiatorG0Bandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.IshmarGladiatorG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.IshmarGladiatorG0SimpleClothes, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.IshmarGladiatorG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // Every gold figure in this block, 840 here, equals the row in the same position of
            // the AzgarBerserker block, at every tier.
            priceTable.Add(StormItem.IshmarGladiatorG1DisarmingBlades, ItemUpgradePriceRecord.Weapon(840,
                StormResource.Cloth, 1, StormResource.Iron, 8, StormResource.Leather, 0,
                ItemFragment.Blade, 4));
            // Headband: 4 Cloth, 1 Iron, 6 Leather for 210 gold; the AzgarBerserker G1 helmet at
            // the same gold asks 2, 1 and 7.
            priceTable.Add(StormItem.IshmarGladiatorG1LeatherHeadband, ItemUpgradePriceRecord.Item(210,
                StormResource.Cloth, 4, StormResource.Iron, 1, StormResource.Leather, 6));
            // Wrist bandage: 105 gold for 4 units, 2 + 1 + 1.
            priceTable.Add(StormItem.IshmarGladiatorG1LightWristBandage, ItemUpgradePriceRecord.Item(105,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 1));
            // Every argument here matches AzgarBerserkerG1FurBelt: 400 gold, 5 Cloth, 2 Iron, 11
            // Leather.
            priceTable.Add(StormItem.IshmarGladiatorG1LightLeatherSpaulder, ItemUpgradePriceRecord.Item(400,
                StormResource.Cloth, 5, StormResource.Iron, 2, StormResource.Leather, 11));
            // Boots: 2 Cloth, 1 Iron, 3 Leather at 160 gold, as in AzgarBerserkerG1FurBoots; the
            // TorionCrusher, TorionShieldBearer and TuanIronclad G1 boots keep the same amounts at
            // 170, 170 and 180 gold.
            priceTable.Add(StormItem.IshmarGladiatorG1LightBoots, ItemUpgradePriceRecord.Item(160,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 3));

            // G2 weapon: 17 Iron and 2 Leather, where the AzgarBerserker G2 weapon at the same
            // 2400 gold asks 15 and 4.
            priceTable.Add(StormItem.IshmarGladiatorG2CurvedSwords, ItemUpgradePriceRecord.Weapon(2400,
                StormResource.Cloth, 0, StormResource.Iron, 17, StormResource.Leather, 2,
                ItemFragment.Blade, 10));
            // Mask: 4 Cloth, 6 Iron, 10 Leather, 20 units, for 624 gold.
            priceTable.Add(StormItem.IshmarGladiatorG2RuggedLeatherMask, ItemUpgradePriceRecord.Item(624,
                StormResource.Cloth, 4, StormResource.Iron, 6, StormResource.Leather, 10));
            priceTable.Add(StormItem.IshmarGladiatorG2RuggedLeatherGloves, ItemUpgradePriceRecord.Item(310,
                StormResource.Cloth, 3, StormResource.Iron, 2, StormResource.Leather, 5));
            // Spaulder: 9 + 7 + 18 = 34 units for 1196 gold, one Cloth fewer than the
            // AzgarBerserker G2 belt at that gold.
            priceTable.Add(StormItem.IshmarGladiatorG2RuggedLeatherSpaulder, ItemUpgradePriceRecord.Item(1196,
                StormResource.Cloth, 9, StormResource.Iron, 7, StormResource.Leather, 18));
            // These boots match AzgarBerserkerG2RivetedFurBoots in every argument: 470 gold, 4
            // Cloth, 3 Iron, 7 Leather.
            priceTable.Add(StormItem.IshmarGladiatorG2RuggedLeatherBoots, ItemUpgradePriceRecord.Item(470,
                StormResource.Cloth, 4, StormResource.Iron, 3, StormResource.Leather, 7));

            priceTable.Add(StormItem.IshmarGladiatorG3DoubleEdgedSwords, ItemUpgradePriceRecord.Weapon(5800,
                StormResource.Cloth, 0, StormResource.Iron, 32, StormResource.Leather, 8,
                ItemFragment.Blade, 20));
            // Mask: 16 Cloth, 14 Iron, 14 Leather, 44 units, at 1440 gold.
            priceTable.Add(StormItem.IshmarGladiatorG3CopperMask, ItemUpgradePriceRecord.Item(1440,
                StormResource.Cloth, 16, StormResource.Iron, 14, StormResource.Leather, 14));
            // Bracers: 8 + 10 + 6 = 24 units for 720 gold, half the mask's 1440.
            priceTable.Add(StormItem.IshmarGladiatorG3CopperBracers, ItemUpgradePriceRecord.Item(720,
                StormResource.Cloth, 8, StormResource.Iron, 10, StormResource.Leather, 6));
            // Spaulder: 28 Cloth, 34 Iron, 24 Leather, 86 units; Iron leads here, where Cloth
            // leads the AzgarBerserker G3 belt.
            priceTable.Add(StormItem.IshmarGladiatorG3CopperSpaulder, ItemUpgradePriceRecord.Item(2760,
                StormResource.Cloth, 28, StormResource.Iron, 34, StormResource.Leather, 24));
            // Boots: 12 + 10 + 12 = 34 units for 1080 gold. G3 gold totals 11800, as in the
            // AzgarBerserker block.
            priceTable.Add(StormItem.IshmarGladiatorG3CopperBoots, ItemUpgradePriceRecord.Item(1080,
                StormResource.Cloth, 12, StormResource.Iron, 10, StormResource.Leather, 12));

            priceTable.Add(StormItem.IshmarGladiatorG4TearingSwords, ItemUpgradePriceRecord.Weapon(16000,
                StormResource.Cloth, 0, StormResource.Iron, 60, StormResource.Leather, 20,
                ItemFragment.Blade, 50));
            // Same 38 Cloth and 100 units as the AzgarBerserker G4 helmet at the same 4000 gold,
            // split 34 Iron and 28 Leather instead of 40 and 22.
            priceTable.Add(StormItem.IshmarGladiatorG4BronzeHelmet, ItemUpgradePriceRecord.Item(4000,
                StormResource.Cloth, 38, StormResource.Iron, 34, StormResource.Leather, 28));
            priceTable.Add(StormItem.IshmarGladiatorG4BronzeBracers, ItemUpgradePriceRecord.Item(2000,
                StormResource.Cloth, 16, StormResource.Iron, 18, StormResource.Leather, 16));
            // Armor: 62 + 60 + 58 = 180 units for 7700 gold, the same 62 Cloth as the
            // AzgarBerserker G4 armor with four units moved from Iron to Leather.
            priceTable.Add(StormItem.IshmarGladiatorG4BronzeArmor, ItemUpgradePriceRecord.Item(7700,
                StormResource.Cloth, 62, StormResource.Iron, 60, StormResource.Leather, 58));
            // Boots: 28 + 16 + 26 = 70 units for 3100 gold. The G4 total of this block is 32800
            // gold, as for AzgarBerserker.
            priceTable.Add(StormItem.IshmarGladiatorG4BronzeBoots, ItemUpgradePriceRecord.Item(3100,
                StormResource.Cloth, 28, StormResource.Iron, 16, StormResource.Leather, 26));

            // A new class block. Its weapon fragments are Crossbow.
            priceTable.Add(StormItem.TorionArbalesterG0CommonCrossbow, ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Crossbow, 0));
            // ClothHelmet opens the G0 Item rows here; the TorionShieldBearer block has a G0 item
            // of the same name under its own prefix, and each is a separate key.
            priceTable.Add(StormItem.TorionArbalesterG0ClothHelmet, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionArbalesterG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionArbalesterG0SimpleClothes, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionArbalesterG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // Weapon rows of this block ask Cloth and Iron with Leather at 0 in every tier, G0
            // included.
            priceTable.Add(StormItem.TorionArbalesterG1LightCrossbow, ItemUpgradePriceRecord.Weapon(880,
                StormResource.Cloth, 5, StormResource.Iron, 4, StormResource.Leather, 0,
                ItemFragment.Crossbow, 4));
            priceTable.Add(StormItem.TorionArbalesterG1LeatherHelmet, ItemUpgradePriceRecord.Item(200,
                StormResource.Cloth, 5, StormResource.Iron, 1, StormResource.Leather, 4));
            priceTable.Add(StormItem.TorionArbalesterG1ThinWristStrap, ItemUpgradePriceRecord.Item(100,
                StormResource.Cloth, 1, StormResource.Iron, 1, StormResource.Leather, 2));
            // The tunic: 9 Cloth, 5 Iron, 4 Leather, 18 units for 388 gold.
            priceTable.Add(StormItem.TorionArbalesterG1ThinWoolenTunic, ItemUpgradePriceRecord.Item(388,
                StormResource.Cloth, 9, StormResource.Iron, 5, StormResource.Leather, 4));
            priceTable.Add(StormItem.TorionArbalesterG1ThinLeatherShoes, ItemUpgradePriceRecord.Item(150,
                StormResource.Cloth, 3, StormResource.Iron, 1, StormResource.Leather, 2));

            // Weapon Cloth runs 5, 12, 22, 44 from G1 to G4 and Iron 4, 9, 18, 32; at G4 the two
            // sum to 76.
            priceTable.Add(StormItem.TorionArbalesterG2HeavyCrossbow, ItemUpgradePriceRecord.Weapon(2600,
                StormResource.Cloth, 12, StormResource.Iron, 9, StormResource.Leather, 0,
                ItemFragment.Crossbow, 10));
            // The chain helmet is the first head row of this block where Iron leads: 10 of its 18
            // units.
            priceTable.Add(StormItem.TorionArbalesterG2ChainHelmet, ItemUpgradePriceRecord.Item(580,
                StormResource.Cloth, 5, StormResource.Iron, 10, StormResource.Leather, 3));
            // Gloves: 3 + 2 + 5 = 10 units for 288 gold, the gold of the AzgarSlinger G2 bracers,
            // whose mix is 5, 2 and 3.
            priceTable.Add(StormItem.TorionArbalesterG2LeatherGloves, ItemUpgradePriceRecord.Item(288,
                StormResource.Cloth, 3, StormResource.Iron, 2, StormResource.Leather, 5));
            // Chain armor: 16 Cloth, 10 Iron, 8 Leather for 1100 gold.
            priceTable.Add(StormItem.TorionArbalesterG2ChainArmor, ItemUpgradePriceRecord.Item(1100,
                StormResource.Cloth, 16, StormResource.Iron, 10, StormResource.Leather, 8));
            // Shoes: 430 gold for 4 + 3 + 7 = 14 units. G2 gold totals 4998, as in the
            // AzgarSlinger block.
            priceTable.Add(StormItem.TorionArbalesterG2LeatherShoes, ItemUpgradePriceRecord.Item(430,
                StormResource.Cloth, 4, StormResource.Iron, 3, StormResource.Leather, 7));

            priceTable.Add(StormItem.TorionArbalesterG3FortifiedHeavyCrossbow, ItemUpgradePriceRecord.Weapon(6000,
                StormResource.Cloth, 22, StormResource.Iron, 18, StormResource.Leather, 0,
                ItemFragment.Crossbow, 20));
            // Helmet: 14 Cloth, 22 Iron, 8 Leather, 44 units, at 1400 gold.
            priceTable.Add(StormItem.TorionArbalesterG3FortifiedHelmet, ItemUpgradePriceRecord.Item(1400,
                StormResource.Cloth, 14, StormResource.Iron, 22, StormResource.Leather, 8));
            // Gloves: 9 + 8 + 6 = 23 units for 694 gold.
            priceTable.Add(StormItem.TorionArbalesterG3FortifiedGloves, ItemUpgradePriceRecord.Item(694,
                StormResource.Cloth, 9, StormResource.Iron, 8, StormResource.Leather, 6));
            // Armor: 36 + 30 + 20 = 86 units for 2670 gold.
            priceTable.Add(StormItem.TorionArbalesterG3BronzeChainArmor, ItemUpgradePriceRecord.Item(2670,
                StormResource.Cloth, 36, StormResource.Iron, 30, StormResource.Leather, 20));
            // Boots: 14 Cloth, 8 Iron, 12 Leather, the amounts of AzgarBerserkerG3BronzeBoots,
            // which cost 1080 gold against 1040 here.
            priceTable.Add(StormItem.TorionArbalesterG3FortifiedBoots, ItemUpgradePriceRecord.Item(1040,
                StormResource.Cloth, 14, StormResource.Iron, 8, StormResource.Leather, 12));

            // The G4 crossbow asks 44 Cloth and 32 Iron, 76 units, for 16800 gold.
            priceTable.Add(StormItem.TorionArbalesterG4AccurateHeavyCrossbow, ItemUpgradePriceRecord.Weapon(16800,
                StormResource.Cloth, 44, StormResource.Iron, 32, StormResource.Leather, 0,
                ItemFragment.Crossbow, 50));
            // Helmet: 32 + 44 + 24 = 100 units for 3800 gold, with Iron leading.
            priceTable.Add(StormItem.TorionArbalesterG4BronzeHelmet, ItemUpgradePriceRecord.Item(3800,
                StormResource.Cloth, 32, StormResource.Iron, 44, StormResource.Leather, 24));
            // Gloves: 16 Cloth, 16 Iron, 18 Leather for 1920 gold.
            priceTable.Add(StormItem.TorionArbalesterG4BronzeGloves, ItemUpgradePriceRecord.Item(1920,
                StormResource.Cloth, 16, StormResource.Iron, 16, StormResource.Leather, 18));
            // Chestplate: 68 + 60 + 52 = 180 units for 7400 gold.
            priceTable.Add(StormItem.TorionArbalesterG4BronzeChestplate, ItemUpgradePriceRecord.Item(7400,
                StormResource.Cloth, 68, StormResource.Iron, 60, StormResource.Leather, 52));
            // These boots match AzgarSlingerG4FortifiedBoots in every argument. G4 gold here sums
            // to 16800 + 3800 + 1920 + 7400 + 2880 = 32800.
            priceTable.Add(StormItem.TorionArbalesterG4BronzeBoots, ItemUpgradePriceRecord.Item(2880,
                StormResource.Cloth, 28, StormResource.Iron, 18, StormResource.Leather, 24));

            // A new class block. Its weapon fragments are Hammer.
            priceTable.Add(StormItem.TorionCrusherG0CommonMace, ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Hammer, 0));
            // Bandana opens the G0 Item rows here, as it does in the TuanIronclad block, each
            // under its own prefix.
            priceTable.Add(StormItem.TorionCrusherG0Bandana, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionCrusherG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionCrusherG0SimpleClothes, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionCrusherG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // Every gold figure in this block, 780 here, equals the row in the same position of
            // the TorionShieldBearer block. Iron leads every weapon row of this block: 8, 18, 35,
            // 65.
            priceTable.Add(StormItem.TorionCrusherG1PiercingMace, ItemUpgradePriceRecord.Weapon(780,
                StormResource.Cloth, 0, StormResource.Iron, 8, StormResource.Leather, 1,
                ItemFragment.Hammer, 4));
            // Helmet: 3 Cloth, 2 Iron, 5 Leather for 225 gold. Leather is the largest amount in
            // each G1 Item row of this block.
            priceTable.Add(StormItem.TorionCrusherG1LeatherHelmet, ItemUpgradePriceRecord.Item(225,
                StormResource.Cloth, 3, StormResource.Iron, 2, StormResource.Leather, 5));
            priceTable.Add(StormItem.TorionCrusherG1LeatherGloves, ItemUpgradePriceRecord.Item(110,
                StormResource.Cloth, 1, StormResource.Iron, 1, StormResource.Leather, 2));
            // Chest armor: 5 + 4 + 9 = 18 units for 430 gold.
            priceTable.Add(StormItem.TorionCrusherG1LeatherChestArmor, ItemUpgradePriceRecord.Item(430,
                StormResource.Cloth, 5, StormResource.Iron, 4, StormResource.Leather, 9));
            // G1 totals 780 + 225 + 110 + 430 + 170 = 1715 gold.
            priceTable.Add(StormItem.TorionCrusherG1LeatherBoots, ItemUpgradePriceRecord.Item(170,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 3));

            // G2 mace: 18 Iron and 2 Leather, 20 units, for 2200 gold.
            priceTable.Add(StormItem.TorionCrusherG2CrushingMace, ItemUpgradePriceRecord.Weapon(2200,
                StormResource.Cloth, 0, StormResource.Iron, 18, StormResource.Leather, 2,
                ItemFragment.Hammer, 10));
            // Helmet: 4 Cloth, 10 Iron, 5 Leather for 670 gold.
            priceTable.Add(StormItem.TorionCrusherG2FortifiedCopperHelmet, ItemUpgradePriceRecord.Item(670,
                StormResource.Cloth, 4, StormResource.Iron, 10, StormResource.Leather, 5));
            // Gloves: 5 + 3 + 2 = 10 units for 340 gold, with Cloth leading.
            priceTable.Add(StormItem.TorionCrusherG2FortifiedCopperGloves, ItemUpgradePriceRecord.Item(340,
                StormResource.Cloth, 5, StormResource.Iron, 3, StormResource.Leather, 2));
            // Armor: 7 + 11 + 16 = 34 units for 1288 gold.
            priceTable.Add(StormItem.TorionCrusherG2FortifiedCopperArmor, ItemUpgradePriceRecord.Item(1288,
                StormResource.Cloth, 7, StormResource.Iron, 11, StormResource.Leather, 16));
            // Boots: 3 + 4 + 7 = 14 units for 500 gold. G2 totals 4998 gold.
            priceTable.Add(StormItem.TorionCrusherG2FortifiedCopperBoots, ItemUpgradePriceRecord.Item(500,
                StormResource.Cloth, 3, StormResource.Iron, 4, StormResource.Leather, 7));

            // G3 mace: 35 Iron and 5 Leather, the 40 units every G3 weapon row asks, here with the
            // largest Iron amount of any of them.
            priceTable.Add(StormItem.TorionCrusherG3HeavyBronzeMace, ItemUpgradePriceRecord.Weapon(5600,
                StormResource.Cloth, 0, StormResource.Iron, 35, StormResource.Leather, 5,
                ItemFragment.Hammer, 20));
            // Helmet: 10 + 26 + 8 = 44 units for 1500 gold.
            priceTable.Add(StormItem.TorionCrusherG3BronzeHelmet, ItemUpgradePriceRecord.Item(1500,
                StormResource.Cloth, 10, StormResource.Iron, 26, StormResource.Leather, 8));
            // Gloves: 6 Cloth, 15 Iron, 2 Leather for 744 gold, just under half the helmet's 1500.
            priceTable.Add(StormItem.TorionCrusherG3BronzeGloves, ItemUpgradePriceRecord.Item(744,
                StormResource.Cloth, 6, StormResource.Iron, 15, StormResource.Leather, 2));
            // Armor: 18 + 58 + 10 = 86 units for 2860 gold.
            priceTable.Add(StormItem.TorionCrusherG3BronzeArmor, ItemUpgradePriceRecord.Item(2860,
                StormResource.Cloth, 18, StormResource.Iron, 58, StormResource.Leather, 10));
            // Boots: 12 Cloth, 18 Iron, 5 Leather for 1120 gold.
            priceTable.Add(StormItem.TorionCrusherG3BronzeBoots, ItemUpgradePriceRecord.Item(1120,
                StormResource.Cloth, 12, StormResource.Iron, 18, StormResource.Leather, 5));

            // G4 mace: 65 Iron and 15 Leather for 15000 gold.
            priceTable.Add(StormItem.TorionCrusherG4HeavyIronMace, ItemUpgradePriceRecord.Weapon(15000,
                StormResource.Cloth, 0, StormResource.Iron, 65, StormResource.Leather, 15,
                ItemFragment.Hammer, 50));
            // Helmet: 34 + 50 + 14 = 98 units for 4080 gold.
            priceTable.Add(StormItem.TorionCrusherG4IronHelmet, ItemUpgradePriceRecord.Item(4080,
                StormResource.Cloth, 34, StormResource.Iron, 50, StormResource.Leather, 14));
            // Gloves: 14 + 28 + 8 = 50 units for 2040 gold, exactly half the helmet's gold.
            priceTable.Add(StormItem.TorionCrusherG4IronGloves, ItemUpgradePriceRecord.Item(2040,
                StormResource.Cloth, 14, StormResource.Iron, 28, StormResource.Leather, 8));
            // The 110 Iron here is the second largest Iron amount of any row in the table; only
            // the TuanIronclad G4 armor asks more, 118.
            priceTable.Add(StormItem.TorionCrusherG4IronArmor, ItemUpgradePriceRecord.Item(7800,
                StormResource.Cloth, 42, StormResource.Iron, 110, StormResource.Leather, 28));
            // Boots: 24 + 34 + 12 = 70 units. G4 gold here totals 15000 + 4080 + 2040 + 7800 +
            // 3200 = 32120.
            priceTable.Add(StormItem.TorionCrusherG4IronBoots, ItemUpgradePriceRecord.Item(3200,
                StormResource.Cloth, 24, StormResource.Iron, 34, StormResource.Leather, 12));

            // A new class block. Its weapon fragments are BigShield.
            priceTable.Add(StormItem.TorionShieldBearerG0BigWoodenShield, ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.BigShield, 0));
            priceTable.Add(StormItem.TorionShieldBearerG0ClothHelmet, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionShieldBearerG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionShieldBearerG0SimpleClothes, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TorionShieldBearerG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // This block's weapon rows split Iron and Leather with no Cloth, 5 and 4 at G1 rising
            // to 50 and 30 at G4.
            priceTable.Add(StormItem.TorionShieldBearerG1HugeWoodenShield, ItemUpgradePriceRecord.Weapon(780,
                StormResource.Cloth, 0, StormResource.Iron, 5, StormResource.Leather, 4,
                ItemFragment.BigShield, 4));
            // Helmet: 3 Cloth, 1 Iron, 5 Leather for 225 gold, one Iron fewer than the
            // TorionCrusher G1 helmet at that gold.
            priceTable.Add(StormItem.TorionShieldBearerG1LeatherHelmet, ItemUpgradePriceRecord.Item(225,
                StormResource.Cloth, 3, StormResource.Iron, 1, StormResource.Leather, 5));
            priceTable.Add(StormItem.TorionShieldBearerG1LeatherGloves, ItemUpgradePriceRecord.Item(110,
                StormResource.Cloth, 1, StormResource.Iron, 1, StormResource.Leather, 2));
            // Quilted jacket: 9 + 2 + 7 = 18 units for 430 gold; the TorionCrusher G1 chest row at
            // that gold asks 5, 4 and 9.
            priceTable.Add(StormItem.TorionShieldBearerG1QuiltedJacket, ItemUpgradePriceRecord.Item(430,
                StormResource.Cloth, 9, StormResource.Iron, 2, StormResource.Leather, 7));
            priceTable.Add(StormItem.TorionShieldBearerG1LeatherBoots, ItemUpgradePriceRecord.Item(170,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 3));

            // G2 shield: 11 Iron and 8 Leather for 2200 gold.
            priceTable.Add(StormItem.TorionShieldBearerG2HugePricklyShield, ItemUpgradePriceRecord.Weapon(2200,
                StormResource.Cloth, 0, StormResource.Iron, 11, StormResource.Leather, 8,
                ItemFragment.BigShield, 10));
            // Helmet: 5 Cloth, 4 Iron, 10 Leather for 670 gold.
            priceTable.Add(StormItem.TorionShieldBearerG2RivetedHelmet, ItemUpgradePriceRecord.Item(670,
                StormResource.Cloth, 5, StormResource.Iron, 4, StormResource.Leather, 10));
            // Gloves: 5 + 2 + 3 = 10 units for 340 gold.
            priceTable.Add(StormItem.TorionShieldbearerG2RivetedGloves, ItemUpgradePriceRecord.Item(340,
                StormResource.Cloth, 5, StormResource.Iron, 2, StormResource.Leather, 3));
            // Jacket: 11 + 9 + 14 = 34 units for 1288 gold.
            priceTable.Add(StormItem.TorionShieldbearerG2RivetedJacket, ItemUpgradePriceRecord.Item(1288,
                StormResource.Cloth, 11, StormResource.Iron, 9, StormResource.Leather, 14));
            // Boots: 4 + 3 + 7 = 14 units for 500 gold.
            priceTable.Add(StormItem.TorionShieldBearerG2RivetedBoots, ItemUpgradePriceRecord.Item(500,
                StormResource.Cloth, 4, StormResource.Iron, 3, StormResource.Leather, 7));

            // G3 shield: 24 Iron and 16 Leather, the same amounts as TuanIroncladG3GangingShields,
            // which costs 5400 gold against 5600 here.
            priceTable.Add(StormItem.TorionShieldBearerG3HugeFortifiedShield, ItemUpgradePriceRecord.Weapon(5600,
                StormResource.Cloth, 0, StormResource.Iron, 24, StormResource.Leather, 16,
                ItemFragment.BigShield, 20));
            priceTable.Add(StormItem.TorionShieldBearerG3FortifiedHelmet, ItemUpgradePriceRecord.Item(1500,
                StormResource.Cloth, 14, StormResource.Iron, 8, StormResource.Leather, 22));
            // Gloves: 8 Cloth, 4 Iron, 12 Leather, as in the AssasinNishad and AttarianBowgirl G3
            // bracers, at 744 gold against their 670.
            priceTable.Add(StormItem.TorionShieldBearerG3FortifiedGloves, ItemUpgradePriceRecord.Item(744,
                StormResource.Cloth, 8, StormResource.Iron, 4, StormResource.Leather, 12));
            // Armor: 30 + 12 + 44 = 86 units for 2860 gold.
            priceTable.Add(StormItem.TorionShieldBearerG3FortifiedArmor, ItemUpgradePriceRecord.Item(2860,
                StormResource.Cloth, 30, StormResource.Iron, 12, StormResource.Leather, 44));
            // Boots: 10 + 9 + 15 = 34 units for 1120 gold.
            priceTable.Add(StormItem.TorionShieldBearerG3FortifiedBoots, ItemUpgradePriceRecord.Item(1120,
                StormResource.Cloth, 10, StormResource.Iron, 9, StormResource.Leather, 15));

            // G4 shield: 50 Iron and 30 Leather for 15000 gold.
            priceTable.Add(StormItem.TorionShieldBearerG4HugeBronzeShield, ItemUpgradePriceRecord.Weapon(15000,
                StormResource.Cloth, 0, StormResource.Iron, 50, StormResource.Leather, 30,
                ItemFragment.BigShield, 50));
            // Helmet: 34 + 46 + 18 = 98 units, the same total as the TorionCrusher G4 helmet at
            // the same 4080 gold.
            priceTable.Add(StormItem.TorionShieldBearerG4BronzeHelmet, ItemUpgradePriceRecord.Item(4080,
                StormResource.Cloth, 34, StormResource.Iron, 46, StormResource.Leather, 18));
            // Gloves: 16 + 22 + 12 = 50 units for 2040 gold.
            priceTable.Add(StormItem.TorionShieldBearerG4BronzeGloves, ItemUpgradePriceRecord.Item(2040,
                StormResource.Cloth, 16, StormResource.Iron, 22, StormResource.Leather, 12));
            // Armor: 50 + 98 + 32 = 180 units for 7800 gold.
            priceTable.Add(StormItem.TorionShieldBearerG4BronzeArmor, ItemUpgradePriceRecord.Item(7800,
                StormResource.Cloth, 50, StormResource.Iron, 98, StormResource.Leather, 32));
            // Boots: 25 + 30 + 15 = 70 units. G4 gold totals 32120, as in the TorionCrusher block.
            priceTable.Add(StormItem.TorionShieldBearerG4BronzeBoots, ItemUpgradePriceRecord.Item(3200,
                StormResource.Cloth, 25, StormResource.Iron, 30, StormResource.Leather, 15));

            // A new class block. Its weapon fragments are Shield.
            priceTable.Add(StormItem.TuanIroncladG0WoodenShields, ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Shield, 0));
            priceTable.Add(StormItem.TuanIroncladG0Bandana, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TuanIroncladG0OrdinaryBandage, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TuanIroncladG0SimpleClothes, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));
            priceTable.Add(StormItem.TuanIroncladG0OrdinaryFootwear, ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 0, StormResource.Iron, 0, StormResource.Leather, 0));

            // Each weapon row in this block has the lowest gold of its tier in the table: 740,
            // 2000, 5400, 14000.
            priceTable.Add(StormItem.TuanIroncladG1FortifiedShields, ItemUpgradePriceRecord.Weapon(740,
                StormResource.Cloth, 0, StormResource.Iron, 3, StormResource.Leather, 5,
                ItemFragment.Shield, 4));
            // Each priced Item row here has the highest gold of its position and tier across the
            // table, 235 for this G1 head row.
            priceTable.Add(StormItem.TuanIroncladG1LeatherHelmet, ItemUpgradePriceRecord.Item(235,
                StormResource.Cloth, 3, StormResource.Iron, 2, StormResource.Leather, 5));
            // Bracers: 1 + 1 + 2 = 4 units for 120 gold.
            priceTable.Add(StormItem.TuanIroncladG1LeatherBracers, ItemUpgradePriceRecord.Item(120,
                StormResource.Cloth, 1, StormResource.Iron, 1, StormResource.Leather, 2));
            // Armor: 5 Cloth, 4 Iron, 9 Leather, the mix of TorionCrusherG1LeatherChestArmor, at
            // 450 gold against 430.
            priceTable.Add(StormItem.TuanIroncladG1LeatherArmor, ItemUpgradePriceRecord.Item(450,
                StormResource.Cloth, 5, StormResource.Iron, 4, StormResource.Leather, 9));
            // G1 totals 740 + 235 + 120 + 450 + 180 = 1725 gold, the highest G1 total of the nine
            // blocks.
            priceTable.Add(StormItem.TuanIroncladG1LeatherBoots, ItemUpgradePriceRecord.Item(180,
                StormResource.Cloth, 2, StormResource.Iron, 1, StormResource.Leather, 3));

            // G2 weapon: 10 Iron and 9 Leather for 2000 gold.
            priceTable.Add(StormItem.TuanIroncladG2PearcingShields, ItemUpgradePriceRecord.Weapon(2000,
                StormResource.Cloth, 0, StormResource.Iron, 10, StormResource.Leather, 9,
                ItemFragment.Shield, 10));
            // Helmet: 4 Cloth, 10 Iron, 5 Leather, the TorionCrusher G2 helmet's amounts, at 720
            // gold against 670.
            priceTable.Add(StormItem.TuanIroncladG2CopperHelmet, ItemUpgradePriceRecord.Item(720,
                StormResource.Cloth, 4, StormResource.Iron, 10, StormResource.Leather, 5));
            // Bracers: 3 + 5 + 2 = 10 units for 360 gold, exactly half the helmet's 720.
            priceTable.Add(StormItem.TuanIroncladG2CopperBracers, ItemUpgradePriceRecord.Item(360,
                StormResource.Cloth, 3, StormResource.Iron, 5, StormResource.Leather, 2));
            // Chest plate: 9 + 17 + 8 = 34 units for 1380 gold.
            priceTable.Add(StormItem.TuanIroncladG2CopperChestPlateArmor, ItemUpgradePriceRecord.Item(1380,
                StormResource.Cloth, 9, StormResource.Iron, 17, StormResource.Leather, 8));
            // Boots: 3 Cloth, 7 Iron, 4 Leather for 540 gold. The G2 rows total 5000 gold.
            priceTable.Add(StormItem.TuanIroncladG2CopperBoots, ItemUpgradePriceRecord.Item(540,
                StormResource.Cloth, 3, StormResource.Iron, 7, StormResource.Leather, 4));

            // G3 weapon: 24 Iron and 16 Leather for 5400 gold.
            priceTable.Add(StormItem.TuanIroncladG3GangingShields, ItemUpgradePriceRecord.Weapon(5400,
                StormResource.Cloth, 0, StormResource.Iron, 24, StormResource.Leather, 16,
                ItemFragment.Shield, 20));
            // Helmet: 10 + 28 + 6 = 44 units for 1550 gold.
            priceTable.Add(StormItem.TuanIroncladG3BronzeHelmet, ItemUpgradePriceRecord.Item(1550,
                StormResource.Cloth, 10, StormResource.Iron, 28, StormResource.Leather, 6));
            // Gloves: 4 Cloth, 18 Iron, 2 Leather for 768 gold.
            priceTable.Add(StormItem.TuanIroncladG3BronzeGloves, ItemUpgradePriceRecord.Item(768,
                StormResource.Cloth, 4, StormResource.Iron, 18, StormResource.Leather, 2));
            // Plate armor: 14 + 64 + 8 = 86 units for 2940 gold.
            priceTable.Add(StormItem.TuanIroncladG3BronzePlateArmor, ItemUpgradePriceRecord.Item(2940,
                StormResource.Cloth, 14, StormResource.Iron, 64, StormResource.Leather, 8));
            // Boots: 8 + 22 + 4 = 34 units for 1160 gold. G3 gold totals 5400 + 1550 + 768 + 2940
            // + 1160 = 11818.
            priceTable.Add(StormItem.TuanIroncladG3BronzeBoots, ItemUpgradePriceRecord.Item(1160,
                StormResource.Cloth, 8, StormResource.Iron, 22, StormResource.Leather, 4));

            // G4 weapon: 46 Iron and 34 Leather for 14000 gold.
            priceTable.Add(StormItem.TuanIroncladG4HeavyShields, ItemUpgradePriceRecord.Weapon(14000,
                StormResource.Cloth, 0, StormResource.Iron, 46, StormResource.Leather, 34,
                ItemFragment.Shield, 50));
            // Helmet: 28 + 54 + 18 = 100 units for 4400 gold.
            priceTable.Add(StormItem.TuanIroncladG4IronHelmet, ItemUpgradePriceRecord.Item(4400,
                StormResource.Cloth, 28, StormResource.Iron, 54, StormResource.Leather, 18));
            // Gloves: 12 + 28 + 10 = 50 units for 2160 gold.
            priceTable.Add(StormItem.TuanIroncladG4IronGloves, ItemUpgradePriceRecord.Item(2160,
                StormResource.Cloth, 12, StormResource.Iron, 28, StormResource.Leather, 10));
            // Every row in the table that costs more than this 8200 gold is a G4 weapon row, and
            // the 118 Iron here is the largest Iron amount of any row.
            priceTable.Add(StormItem.TuanIroncladG4IronArmor, ItemUpgradePriceRecord.Item(8200,
                StormResource.Cloth, 38, StormResource.Iron, 118, StormResource.Leather, 24));
            // Boots: 16 + 44 + 10 = 70 units. G4 gold here totals 32060, and with this row the
            // table holds all 225 entries, 25 for each of the nine blocks.
            priceTable.Add(StormItem.TuanIroncladG4IronBoots, ItemUpgradePriceRecord.Item(3300,
                StormResource.Cloth, 16, StormResource.Iron, 44, StormResource.Leather, 10));
        }

        
        /// <summary>
        /// Returns the shared record for the item, or null when the item has no entry; callers must
        /// check for null before reading any field. The same record instance is handed to every
        /// caller.
        /// </summary>
        public static ItemUpgradePriceRecord ToUpgradePrice(this StormItem item)
        {
            // The key test and the indexer each do their own hash lookup. Because nothing writes
            // to the table after the static constructor finishes, no entry can vanish between the
            // two. Concurrent reads of a Dictionary that is no longer being written are allowed.
            if (priceTable.ContainsKey(item))
                return priceTable[item];
            else
               return null;
        }
    }
}
