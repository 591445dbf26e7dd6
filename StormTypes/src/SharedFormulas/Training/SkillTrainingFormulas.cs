/*
 * Shared training constants: at most three skills per training, a minimum training time of 8
 * hours, and a fixed experience value per city, ranging from 50 to 144.
 */
using System;
using StormTypes.BasicTypes.Map;

namespace StormTypes.SharedFormulas.Training
{
	public static class SkillTrainingFormulas
	{
		public const int MaxSkillsToTrainPerSingleTraining = 3;
		
		public static int GetExperienceFromCity(WorldCity city)
		{
			// A city missing from the table earns 0 experience.
			if (ExperienceInCity.ContainsKey(city)) return ExperienceInCity[city];

			return 0;
		}

		private static readonly QuantityDictionary<WorldCity> ExperienceInCity = new QuantityDictionary<WorldCity>()
		{
			{WorldCity.IntroCamp, 50},
			{WorldCity.ForestCamp, 64},
			{WorldCity.WoodCuttersVillage, 80},
			{WorldCity.StoneCuttersVillage, 96},
			{WorldCity.MinersVillage, 112},
			{WorldCity.PineInn, 128},
			{WorldCity.SwampWood, 144},
		};
		
		public static readonly TimeSpan MinTrainingTime = TimeSpan.FromHours(8);
	}
}
