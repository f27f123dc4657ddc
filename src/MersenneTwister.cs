public class MersenneTwister : System.Random
{
    // Constants used in the twister algorithm
    private const int N = 624;     // length of state vector
    private const int M = 397;      // a period parameter
    private const uint MatrixA = 2567483615u;   // A=[{0,a}] where a = 9908B0DF

    private const uint UpperMask = 2147483648u;   // Upper = 80000000L
    private const uint LowerMask = 2147483647u;   // Lower = 7FFFFFFFL
    private const uint TemperingMaskB = 2636928640u;  // B = 9D2C5680
    private const uint TemperingMaskC = 4022730752u; // C = EFC60000

    private const double Max53BitInt = 9.007199254740991e+15;      // MAX_53_INT = (2^53-1)
    private const double InverseMax53BitInt = 1.1102230246251568e-16;  // 1 / (2^53-1)

    private const double Int53Range = 9.007199254740992e+15;   // 2^53
    private const double InverseInt53Range = 1.1102230246251565e-16;  // 1 / (2^53)

    private readonly uint[] mt = new uint[624];
    private short mti;

    private static readonly uint[] mag01 = new uint[] { 0u, MatrixA };

    /// <summary>
    /// timeseed.
    /// </summary>
    public MersenneTwister()
        : this(new System.Random().Next()) {
    }

    /// <summary>
    /// Initializes an instance of the <see cref="MersenneTwister"/> class using the specified seed.
    /// </summary>
    public MersenneTwister(int seed) {
        // Negative seeds wrap around; for example, -1 becomes 4294967295.
        Initialize((uint)seed);
    }

    public MersenneTwister(int[] initKey) {
        if (initKey == null) {
            throw new System.ArgumentNullException("initKey");
        }

        uint[] key = new uint[initKey.Length];
        for (int i = 0; i < initKey.Length; ++i) {
            key[i] = (uint)initKey[i];
        }

        Initialize(key);
    }

    /// <summary>
    /// Initialize the state based on the specified key array.
    /// </summary>
    private void Initialize(uint[] initKey) {
        // The key is mixed into a state that always starts from this fixed seed.
        Initialize(19650218u);

        int i, j;
        int k, keyLength = initKey.Length;

        i = 1;
        j = 0;
        // The loop runs at least 624 times and at least once per key word, so every key word
        // reaches the state even when the key is longer than the state.
        k = 624 > keyLength ? 624 : keyLength;
        for (; k > 0; --k) {
            mt[i] = (uint)((long)(ulong)((mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1664525u)) + initKey[j]) + j);
            // Non 32bit computer fix
            mt[i] &= uint.MaxValue;
            i++; j++;
            if (i >= 624) {
                // Index 0 is never written inside the loop, so it takes the last word before the
                // loop restarts at 1.
                mt[0] = mt[623];
                i = 1;
            }

            if (j >= keyLength) {
                j = 0;
            }
        }

        // The second pass resumes at whatever index the first pass left in i, so every state word
        // is stirred again.
        for (k = 623; k > 0; --k) {
            mt[i] = (uint)((long)(ulong)(mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1566083941u)) - i);
            // Non 32 bit computer fix
            mt[i] &= uint.MaxValue;
            i++;

            if (i < 624) {
                continue;
            }

            mt[0] = mt[623];
            i = 1;
        }

        // MSB is 1; assuring non-zero initial array
        mt[0] = UpperMask;
    }

    /// <summary>
    /// Returns a non-negative random integer.
    /// </summary>
    public override int Next() {
        return Next(int.MaxValue);
    }

    /// <summary>
    /// Returns random integer within <paramref name="maxValue"/>.
    /// </summary>
    public override int Next(int maxValue) {
        if (maxValue <= 1) {
            if (maxValue < 0) {
                throw new System.ArgumentOutOfRangeException();
            }

            // A maxValue of 0 or 1 returns without drawing, so the sequence does not advance.
            return 0;
        }
        
        // NextDouble is below 1.0, so the result stays below maxValue.
        return (int)(NextDouble() * maxValue);
    }

    /// <summary>
    /// Returns random integer within <paramref name="minValue"/> and <paramref name="maxValue"/>.
    /// </summary>
    public override int Next(int minValue, int maxValue) {
        if (maxValue < minValue) {
            throw new System.ArgumentOutOfRangeException();
        }

        if (maxValue == minValue) {
            return minValue;
        }

        long range = (long)maxValue - minValue;
        return range <= int.MaxValue ? Next((int)range) + minValue : (int)((long)(NextDouble() * range) + minValue);
    }

    /// <summary>
    /// Generates random value in [0.0, 1.0) with 53-bit resolution.
    /// </summary>
    /// <remarks>
    /// Two 32 bit values are combined into one 53 bit value before it is scaled into range.
    /// </remarks>
    public override double NextDouble() {
        return Compute53BitRandom(0d, 1.1102230246251565e-16);
    }

    /// <summary>
    /// Generates random byte sequence within specified byte array.
    /// </summary>
    public override void NextBytes(byte[] buffer) {
        if (buffer == null) {
            throw new System.ArgumentNullException();
        }

        for (int length = buffer.Length, i = 0; i < length; ++i) {
            // Each byte costs two state words through NextDouble.
            buffer[i] = (byte)Next(256);
        }
    }

    // Port of mersenne twister
    /// <summary>
    /// Initialize the state based on the specified seed.
    /// </summary>
    private void Initialize(uint seed) {
        mt[0] = seed & 4294967295u;

        mti = 1;
        while (mti < 624) {
            mt[mti] = (uint)((1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30))) + mti);

            // Non 32 bits machine
            mt[mti] &= 4294967295u;

            mti++;
        }
    }

    /// <summary>
    /// Generates random float in (0.0, 1.0).
    /// </summary>
    public float NextSingle() {
        return (float)NextDoubleA();
    }

    public float NextSingleAlt() {
        return (float)NextDouble();
    }

    public float NextSingleFlagD(bool includeOne) {
        return (float)NextDoubleFlagG(includeOne);
    }

    /// <summary>
    /// Generates random value in (0.0, 1.0).
    /// </summary>
    public double NextDoubleA() {
        // Adding 0.5 before scaling keeps the result above zero.
        return Compute53BitRandom(0.5, 1.1102230246251568e-16);
    }

    /// <summary>
    /// Generates random value in [0.0, 1.0] when <paramref name="includeOne"/> is set, otherwise in [0.0, 1.0).
    /// </summary>
    public double NextDoubleFlagG(bool includeOne) {
        return includeOne ? Compute53BitRandom(0d, 1.1102230246251568e-16) : NextDouble();
    }

    public virtual uint NextUInt32() {
        return NextWord();
    }

    public virtual uint NextUInt32(uint maxValue) {
        // A word of uint.MaxValue maps to maxValue itself.
        return (uint)(NextWord() / (4.294967295e+09 / maxValue));
    }

    public virtual uint NextUInt32(uint minValue, uint maxValue) {
        if (minValue >= maxValue) {
            throw new System.ArgumentOutOfRangeException();
        }

        return (uint)(NextWord() / (4.294967295e+09 / (maxValue - minValue)) + minValue);
    }

    /// <summary>
    /// Generates an uint32 random number.
    /// </summary>
    protected uint NextWord() {
        uint y;

        if (mti >= 624) {
            short kk;

            for (kk = 0; kk < 227; ++kk) {
                y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
                // The low bit of y picks 0 or MatrixA from mag01 in place of a branch.
                mt[kk] = mt[kk + 397] ^ y >> 1 ^ mag01[y & 1u];
            }

            // The second pass reads mt[kk - 227], which was already regenerated in the first pass,
            // so the in-place update has to run in this order.
            for (; kk < 623; ++kk) {
                y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
                mt[kk] = mt[kk + -227] ^ y >> 1 ^ mag01[y & 1u];
            }

            // The last word wraps to mt[0], which was already regenerated.
            y = (mt[623] & UpperMask) | (mt[0] & LowerMask);
            mt[623] = mt[396] ^ y >> 1 ^ mag01[y & 1u];
            // mti is 624 after either initializer, so the first draw always regenerates the whole
            // state.
            mti = 0;
        }

        y = mt[(int)mti++];
        y ^= TemperingShiftU(y);
        y ^= TemperingShiftS(y) & 2636928640u;
        y ^= TemperingShiftT(y) & TemperingMaskC;
        y ^= TemperingShiftL(y);

        return y;
    }

    private static uint TemperingShiftU(uint y) {
        return y >> 11;
    }

    private static uint TemperingShiftS(uint y) {
        return y << 7;
    }

    private static uint TemperingShiftT(uint y) {
        return y << 15;
    }

    private static uint TemperingShiftL(uint y) {
        return y >> 18;
    }

    private double Compute53BitRandom(double translate, double scale) {
        // The 27 high bits and 26 low bits make one 53-bit integer. For example, (2^27 - 1) * 2^26
        // + (2^26 - 1) = 2^53 - 1, the largest possible value. Each call uses two state words.
        ulong high = (ulong)NextWord() >> 5;
        ulong low = (ulong)NextWord() >> 6;

        return (high * 6.7108864e+07 + low + translate) * scale;
    }
}
