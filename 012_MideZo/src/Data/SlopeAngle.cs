/*
 * Stores a slope as a number plus its unit and converts it to radians or to display text.
 */
using System;

namespace MideZo.Data
{
    public class SlopeAngle
    {
        public SlopeAngle(double value, EAngle type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; set; }

        public EAngle Type { get; set; }

        /// <summary>
        /// Grad uses 180 and Gon 200 per π; Percentage uses Atan(Value/100), so 50 gives about
        /// 0.4636 rad.
        /// </summary>
        public double GetRadian()
        {
            switch (Type)
            {
                case EAngle.Grad:
                    return Value * Math.PI / 180;

                case EAngle.Gon:
                    return Value * Math.PI / 200;

                case EAngle.Percentage:
                    return Math.Atan(Value / 100);

                // Value n is read as the tangent 1/n, so 2 gives Atan(0.5); 0 gives Infinity and
                // thus π/2.
                case EAngle.Ratio:
                    return Math.Atan(1 / Value);

                case EAngle.ReverseRatio:
                    return Math.Atan(Value / 1);
            }
            // Unknown types give 0 radians, just as GetText gives an empty string.
            return 0.0;
        }

        public string GetText()
        {
            switch (Type)
            {
                case EAngle.Grad:
                    return Value + "°";
                case EAngle.Gon:
                    return Value + " gon";
                case EAngle.Percentage:
                    return Value + "%";
                case EAngle.Ratio:
                    return "1/" + Value;
                case EAngle.ReverseRatio:
                    return Value + "/1";
            }
            return string.Empty;
        }
    }
}
