/*
 * Compares two Vector3 values by magnitude alone, the result coming from fdc on both lengths or
 * its negation, as compareType selects.
 */
using System;
using UnityEngine;

namespace UnityTest
{
    public partial class Vector3Comparer : VectorComparerBase<Vector3>
    {

        public Vector3Comparer()
        {
            floatingPointError = 0.0001f;
        }

        protected override bool Equals(Vector3 a, Vector3 b)
        {
            switch (compareType)
            {
                case Vector3CompareMode.MagnitudeEquals:
                    return fdc(a.magnitude, b.magnitude, floatingPointError);
                case Vector3CompareMode.MagnitudeNotEquals:
                    return !fdc(a.magnitude, b.magnitude, floatingPointError);
                default:
                    // Any compareType other than the two magnitude modes throws a plain Exception
                    // instead of returning.
                    throw new Exception();
            }
        }
    }
}
