/*
 * Stores arrays in PlayerPrefs as one string, with elements joined by a separator: '|' for bools,
 * ints and floats, and newline by default for strings. A Vector3 is saved as a three-element float
 * array. Each Set method returns false on an empty array or when PlayerPrefs.SetString throws.
 * Each Get method splits the stored string and parses every piece. A missing key gives an empty
 * array, or, in the overloads taking defaultValue and defaultSize, an array of that size filled
 * with the default.
 */
using UnityEngine;
using System;

public static class PlayerPrefsX
{
    public static bool SetVector3(string key, Vector3 vector)
    {
        return SetFloatArray(key, new float[] {
            vector.x,
            vector.y,
            vector.z
        });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = GetFloatArray(key);

        // A missing key gives an empty array, so an unset vector reads as zero; elements past the
        // third are ignored.
        if (floatArray.Length < 3)
        {
            return Vector3.zero;
        }

        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // Returning here keeps the final Append from indexing element -1.
        if (boolArray.Length == 0)
        {
            return false;
        }

        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

        // Puts a separator after every element but the last, so true, false, true is stored as
        // True|False|True.
        for (int index = 0; index < boolArray.Length - 1; index++)
        {
            stringBuilder.Append(boolArray[index]).Append("|");
        }
        stringBuilder.Append(boolArray[boolArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch
        {
            return false;
        }

        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {

            string[] stringArray = PlayerPrefs.GetString(key).Split('|');
            bool[] boolArray = new bool[stringArray.Length];

            for (int index = 0; index < stringArray.Length; index++)
            {
                // Convert.ToBoolean accepts the True/False text written above, in any case; other
                // text throws FormatException.
                boolArray[index] = Convert.ToBoolean(stringArray[index]);
            }

            return boolArray;
        }

        return new bool[0];
    }

    /// <summary>
    /// A stored array is returned as saved, even if its length differs from defaultSize.
    /// </summary>
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetBoolArray(key);
        }
        bool[] boolArray = new bool[defaultSize];
        for (int index = 0; index < defaultSize; index++)
        {
            boolArray[index] = defaultValue;
        }
        return boolArray;
    }


    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
        {
            return false;
        }

        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

        // Same layout as the bool version: {3, 7, 12} is stored as 3|7|12.
        for (int index = 0; index < intArray.Length - 1; index++)
        {
            stringBuilder.Append(intArray[index]).Append("|");
        }
        stringBuilder.Append(intArray[intArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch
        {
            return false;
        }

        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {

            string[] stringArray = PlayerPrefs.GetString(key).Split('|');
            int[] intArray = new int[stringArray.Length];

            for (int index = 0; index < stringArray.Length; index++)
            {
                // A piece that is not an integer, including an empty one, makes Convert.ToInt32
                // throw.
                intArray[index] = Convert.ToInt32(stringArray[index]);
            }

            return intArray;
        }

        return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }
        int[] intArray = new int[defaultSize];
        for (int index = 0; index < defaultSize; index++)
        {
            intArray[index] = defaultValue;
        }
        return intArray;
    }


    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
        {
            return false;
        }

        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

        for (int index = 0; index < floatArray.Length - 1; index++)
        {
            // Floats are written and read in the current culture's number format, so a saved value
            // parses back the same only while that culture stays the same.
            stringBuilder.Append(floatArray[index]).Append("|");
        }
        stringBuilder.Append(floatArray[floatArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch
        {
            return false;
        }

        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {

            string[] stringArray = PlayerPrefs.GetString(key).Split('|');
            float[] floatArray = new float[stringArray.Length];

            for (int index = 0; index < stringArray.Length; index++)
            {
                floatArray[index] = Convert.ToSingle(stringArray[index]);
            }

            return floatArray;
        }

        return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }
        float[] floatArray = new float[defaultSize];
        for (int index = 0; index < defaultSize; index++)
        {
            floatArray[index] = defaultValue;
        }
        return floatArray;
    }


    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
        {
            return false;
        }

        try
        {
            // string.Join places the separator only between elements, so an element that contains
            // the separator comes back as extra elements.
            PlayerPrefs.SetString(key, string.Join(Convert.ToString(separator), stringArray));
        }
        catch
        {
            return false;
        }

        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // Newline matches the separator used by the GetStringArray overloads that take no
        // separator.
        if (!SetStringArray(key, '\n', stringArray))
        {
            return false;
        }

        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // An empty stored string splits into one empty element, not an empty array.
            return PlayerPrefs.GetString(key).Split(separator);
        }

        return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split('\n');
        }

        return new string[0];
    }

    /// <summary>
    /// When the key exists, the stored elements are returned whatever defaultSize is; otherwise
    /// defaultSize slots are filled with defaultValue, and a negative size throws.
    /// </summary>
    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        string[] stringArray;

        if (PlayerPrefs.HasKey(key))
        {
            stringArray = PlayerPrefs.GetString(key).Split(separator);
            return stringArray;
        }
        stringArray = new string[defaultSize];
        for (int index = 0; index < defaultSize; index++)
        {
            stringArray[index] = defaultValue;
        }
        return stringArray;
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
