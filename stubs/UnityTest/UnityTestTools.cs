// Stand-in for the Unity Test Tools: the vector comparer base, compare modes and the test result record.
using System;

namespace UnityTest
{
    public abstract class VectorComparerBase<T>
    {
        public float floatingPointError = 0.0001f;

        protected abstract bool Equals(T a, T b);

        public bool Compare(T a, T b)
        {
            return Equals(a, b);
        }

        protected bool fdc(float a, float b, float error)
        {
            return Math.Abs(a - b) <= error;
        }
    }

    public enum Vector2CompareMode
    {
        MagnitudeEquals,
        MagnitudeNotEquals
    }

    public enum Vector3CompareMode
    {
        MagnitudeEquals,
        MagnitudeNotEquals
    }

    public enum Vector4CompareMode
    {
        MagnitudeEquals,
        MagnitudeNotEquals
    }

    public partial class Vector2Comparer
    {
        public Vector2CompareMode compareType;
    }

    public partial class Vector3Comparer
    {
        public Vector3CompareMode compareType;
    }

    public partial class Vector4Comparer
    {
        public Vector4CompareMode compareType;
    }
}

public class æÈPÌă
{
    public bool gpb;
    public string goy;
    public string gov;
    public string gow;
}
