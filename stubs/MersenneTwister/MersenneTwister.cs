// Stand-in for the MersenneTwister random generator the game uses (real MT19937).
using System;

public class MersenneTwister
{
    private const int N = 624;
    private const int M = 397;
    private readonly uint[] mt = new uint[N];
    private int index;

    public MersenneTwister() : this(5489u)
    {
    }

    public MersenneTwister(uint seed)
    {
        mt[0] = seed;
        for (int i = 1; i < N; i++)
        {
            mt[i] = 1812433253u * (mt[i - 1] ^ (mt[i - 1] >> 30)) + (uint)i;
        }
        index = N;
    }

    public uint rand(uint min, uint max)
    {
        uint span = max - min + 1u;
        uint r = Next32();
        return span == 0u ? r : min + r % span;
    }

    private uint Next32()
    {
        if (index >= N)
        {
            for (int i = 0; i < N; i++)
            {
                uint y = (mt[i] & 0x80000000u) | (mt[(i + 1) % N] & 0x7fffffffu);
                mt[i] = mt[(i + M) % N] ^ (y >> 1) ^ ((y & 1u) != 0 ? 0x9908b0dfu : 0u);
            }
            index = 0;
        }
        uint x = mt[index++];
        x ^= x >> 11;
        x ^= (x << 7) & 0x9d2c5680u;
        x ^= (x << 15) & 0xefc60000u;
        x ^= x >> 18;
        return x;
    }
}
