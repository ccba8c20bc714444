/*
 * Static nitrox formulas, with oxygen given as a percentage and depth converted using 10 m or 33
 * ft per atmosphere. They give the maximum depth for a partial pressure, the best mix for a depth,
 * and the equivalent air depth.
 */
namespace Selmerix.DiveAssistant.PocketPC
{
    public class Nitrox
    {
        public Nitrox()
        {
        }

        public static double CalcMetricDepth(double PPO2, double FO2)
        {
            // Example: PPO2 1.4 and FO2 32 gives (1.4 / 0.32 - 1) * 10 = 33.75 m.
            return (PPO2 / (FO2 / 100.0) - 1.0) * 10.0;
        }

        public static double CalcImperialDepth(double PPO2, double FO2)
        {
            return (PPO2 / (FO2 / 100.0) - 1.0) * 33.0;
        }

        public static double CalcMetricO2(double depth, double PPO2)
        {
            return 100.0 * PPO2 / (depth / 10.0 + 1);
        }

        public static double CalcImperialO2(double depth, double PPO2)
        {
            return 100.0 * PPO2 / ((depth + 33) / 33);
        }

        public static double CalcMetricEAD(double FO2, double depth)
        {
            // Here 0.79 is air's nitrogen fraction. Example: FO2 32 at 30 m gives 0.68 * 40 / 0.79
            // - 10 ≈ 24.4 m.
            return ( 1.0 - FO2 / 100) * (depth + 10.0) / 0.79 - 10.0;
        }

        public static double CalcImperialEAD(double FO2, double depth)
        {
            return (1.0 - FO2 / 100.0) * (depth + 33.0) / 0.79 - 33.0;
        }
    }
}
