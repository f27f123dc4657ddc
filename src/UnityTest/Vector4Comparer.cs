/*
 * Compares two Vector4 values by magnitude through fdc, negating its result for
 * MagnitudeNotEquals.
 */
using System;
using UnityEngine;

namespace UnityTest
{
    public partial class Vector4Comparer : VectorComparerBase<Vector4>
    {

        /// <summary>
        /// Sets nothing, so floatingPointError keeps whatever value it already has, unlike the
        /// Vector2 and Vector3 comparers.
        /// </summary>
        public Vector4Comparer()
        {
        }

        protected override bool Equals(Vector4 a, Vector4 b)
        {
            switch (compareType)
            {
                case Vector4CompareMode.MagnitudeEquals:
                    return fdc(a.magnitude, b.magnitude, floatingPointError);
                case Vector4CompareMode.MagnitudeNotEquals:
                    return !fdc(a.magnitude, b.magnitude, floatingPointError);
                default:
                    throw new Exception();
            }
        }
    }
}
