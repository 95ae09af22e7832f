using System;
using System.Numerics;
using UnityEngine;
/// <summary>
/// Shortens numbers for the UI: under 1000 as they are, else in thousands (K), millions (M),
/// billions (B) or trillions (T, also for all above), cut to two decimals.
/// </summary>
public class FormatChange : MonoBehaviour
{
    public static FormatChange instance;

    static readonly string[] units = { "K", "M", "B", "T" };

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// For example 1500 gives 1.50K and 12345678 gives 12.34M.
    /// </summary>
    public string NumberFormatChange(string digits)
    {
        BigInteger value = BigInteger.Parse(digits);
        if (value < 1000)
        {
            return digits;
        }
        int unit = Math.Min((value.ToString().Length - 1) / 3, units.Length);
        BigInteger hundredths = value * 100 / BigInteger.Pow(1000, unit);
        return hundredths / 100 + "." + ((int)(hundredths % 100)).ToString("00") + units[unit - 1];
    }
}
