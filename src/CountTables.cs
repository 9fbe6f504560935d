/*
 * Holds two shared static string-to-int maps, both null until assigned.
 */
using System.Collections.Generic;

internal class CountTables
{
    internal static Dictionary<string, int> FirstCounts;

    internal static Dictionary<string, int> SecondCounts;
}
