using System.Collections.Generic;

/// <summary>
/// Random picks on Unity's random generator.
/// </summary>
public static class RandomTools
{
    /// <summary>
    /// A whole number from min up to, not including, max.
    /// </summary>
    public static int Int(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// Puts the items in a random order, in place.
    /// </summary>
    public static void Shuffle<T>(IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }
}
