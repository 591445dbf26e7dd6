/*
 * Checks that skill descriptions are formatted from the text table and that an unknown code is
 * returned as itself.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities;
using StormTypes.Entities.SkillShared;
using Xunit;

namespace StormTypes.Tests
{
    public class StringsTests
    {
        [Fact]
        public void SkillDescriptionIsFormattedFromTheTextTable()
        {
            // The static call installs a table with one English entry, whose format slot receives
            // the 28 that the skill derives from the argument 3.
            StringList.SetCodeList(new Dictionary<string, LanguageToStringTable>
            {
                { "gladiator.tip.hit.description", new LanguageToStringTable { { StormSystemLanguage.English, "Deals {0} damage" } } }
            });

            Assert.Equal("Deals 28 damage", StormSkill.TipHit.ToLocalizedDescription(3));
            Assert.Equal("no.such.code", StringList.GetString("no.such.code", StormSystemLanguage.English));
        }
    }
}
