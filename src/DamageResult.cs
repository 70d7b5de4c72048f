/*
 * Pairs a damage amount with its EDamageType in a single value-type result.
 */
using System;

public struct DamageResult
{
    public EDamageType Type;
    public int Damage;
}
