/*
 * Compares two Vector2 values by length only: compareType picks between fdc's result on both
 * magnitudes and its negation.
 */
using System;
using UnityEngine;

namespace UnityTest
{
    public partial class Vector2Comparer : VectorComparerBase<Vector2>
    {

        public Vector2Comparer()
        {
            floatingPointError = 0.0001f;
        }

        protected override bool Equals(Vector2 a, Vector2 b)
        {
            switch (compareType)
            {
                case Vector2CompareMode.MagnitudeEquals:
                    // For (3,4) against (0,5) both magnitudes are 5, so direction is ignored and
                    // fdc gets 5, 5 and 0.0001.
                    return fdc(a.magnitude, b.magnitude, floatingPointError);
                case Vector2CompareMode.MagnitudeNotEquals:
                    return !fdc(a.magnitude, b.magnitude, floatingPointError);
                default:
                    throw new Exception();
            }
        }
    }
}
