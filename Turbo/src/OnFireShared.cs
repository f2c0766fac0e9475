/*
 * Builds randomized camera-flash animations and formats short scoring messages. GetFlashAnimations
 * sets the flash count from the area and the points, bunches start times toward the end of
 * totalDuration, and places flashes with NormalizedUnitGaussian so they cluster near the centre.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Turbo
{

	public class FlashAnimation
	{
		public float X;
		public float Y;
		public float StartScale;
		public float EndScale;
		public float Rotation;
		public double Delay;
		public double Duration;
		public string ImageName;
	}

	public static class OnFireShared
	{
		static Random random = new Random ();

		public static List<FlashAnimation> GetFlashAnimations(float width, float height, double points, double totalDuration)
		{
			string[] choices = {
				"camera_flash.png",
				"camera_flash_2.png",
			}; 

			// Example: a 1000 by 500 area gives sqrt(500000) ≈ 707, so count is 14; with points 2,
			// Next(6, 26) picks 6 to 25 flashes, because the upper bound is exclusive.
			int count = (int)(Math.Sqrt(width * height) * 0.02);
			int numFlashes = random.Next(6, 6 + (int)(points * 3) + count);

			List<FlashAnimation> results = new List<FlashAnimation> ();

			// Sets the jitter range: each delay moves by up to plus or minus interval, which is 5%
			// of the even spacing.
			double interval = totalDuration / numFlashes * 0.05;
			double timeoffset = 0.16;
			double maxStart = totalDuration - timeoffset;

			for (int i = 0; i < numFlashes; i++) {
				FlashAnimation animation = new FlashAnimation ();

				// x and y are a mixture of two random values to make a more gaussian distribution
				double progress = i / (double)numFlashes;
				double delaymutator = interval * (float)random.NextDouble() * 2 - interval;
				// Raising progress to the power 4.5 packs flashes toward the end; halfway through
				// the loop the base delay is only about 4.4% of totalDuration.
				double delay = Math.Max (0, Math.Pow (progress, 4.5) * totalDuration + delaymutator);

				double x = NormalizedUnitGaussian(random.NextDouble()) * 0.5;
				double y = NormalizedUnitGaussian(random.NextDouble()) * 0.5;
				if (random.NextDouble() >= 0.5) {
					x = 1.0 - x;
				}
				if (random.NextDouble() >= 0.5) {
					y = 1.0 - y;
				}

				animation.X = (float)x * width;
				animation.Y = (float)y * height;
				animation.StartScale = (float)random.NextDouble() * 0.2f;
				animation.EndScale = .95f + (float)random.NextDouble() * 0.45f;
				animation.Rotation = (float)(random.NextDouble() * Math.PI * 2);
				// Capping at totalDuration minus the 0.16 flash length keeps each flash ending
				// within totalDuration.
				animation.Delay = Math.Min (maxStart, delay);
				animation.Duration = timeoffset;
				animation.ImageName = choices [random.Next(0, choices.Length)];
				results.Add (animation);
			}

			return results;
		}

		internal static double NormalizedUnitGaussian(double x)
		{
			// A bell curve centred at 0.5 is shifted and scaled so inputs 0 and 1 map to 0 and
			// input 0.5 maps to 1. bottomProbability is about 0.341, and Max clamps the result for
			// inputs outside 0 to 1.
			double a = 1;
			double b = 0.5;
			double c = 0.341;
			double equation = -(Math.Pow(x - b, 2) / (2 * Math.Pow(c,2)));

			double answerProbability = a * Math.Pow (Math.E, equation);

			// also normalize the results so it's balanced near the middle.
			double bottomEquation = -(Math.Pow(b, 2) / (2 * Math.Pow(c,2)));
			double bottomProbability = a * Math.Pow (Math.E, bottomEquation);

			double normalizedAnswerProbability = (answerProbability - bottomProbability) * (1.0 / (1.0 - bottomProbability));

			return Math.Max (0, normalizedAnswerProbability);
		}

		public static string GetScoringActionMessage(string athleteId, double points, string scoreType, string scoreExtra)
		{
			string msg;
			// Zero and negative points get no plus sign; N1 rounds to one decimal and uses the
			// current culture's separators. Example: points 2, type point, no extra and last name
			// Smith give "+2.0 field goal : Smith".
			string scoreMessage = points > 0 ? "+" + Math.Round (points, 1).ToString ("N1") : Math.Round (points, 1).ToString ("N1");

			if (scoreType.ToLower () == "point") {
				if ((scoreExtra != null) && scoreExtra.ToLower () == "free_throw_1pt") {
					msg = "free throw";
				} else {
					msg = "field goal";
				}
			} else if (scoreType.ToLower () == "turnover") {
				msg = "turnover";
			} else if (scoreType.ToLower () == "steal") {
				msg = "steal";
			} else if (scoreType.ToLower () == "block") {
				msg = "block";
			} else if (scoreType.ToLower () == "assist") {
				msg = "assist";
			} else if (scoreType.ToLower () == "rebound") {
				msg = "rebound";
			} else {
				msg = scoreType;
			}

			JToken athlete = ApplicationState.TurboState.athletesGameData.athletesObject.SelectToken (athleteId);
				
			string athleteInfo = "";
			if (!athlete.IsNullOrEmpty () && !athlete.SelectToken ("last_name").IsNullOrEmpty ()) {
				athleteInfo = " : " + athlete.SelectToken ("last_name");
			}

			return String.Format("{0} {1}{2}",
				scoreMessage,
				msg,
				athleteInfo
			);
		}
	}


}
