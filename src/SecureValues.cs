/*
 * Keeps the last play time in PlayerPrefs as an AES-encrypted string, using the same password in
 * both methods.
 */
using UnityEngine;
using System;

public static class SecureValues
{

    public static DateTime GetDateLate()
    {
        string pass = "<ENCRYPTION_PASSWORD>";
        string playerPrefsName = "LastPlayTime";
        DateTime dateLate = DateTime.Now;
        string tempEnrypt = AES.Encrypt(dateLate.ToString(), pass);
        // With nothing saved, the default is the encrypted current time, so a first run returns
        // about DateTime.Now.
        string dateLateString = PlayerPrefs.GetString(playerPrefsName, tempEnrypt);
        string dateLateDecrypt = null;
        try
        {
            dateLateDecrypt = AES.Decrypt(dateLateString, pass);
        }
        catch
        {
            dateLateDecrypt = AES.Decrypt(tempEnrypt, pass);
            PlayerPrefs.SetString(playerPrefsName, tempEnrypt); //If decrypt invalid - then put original value to playerpref
            UnityEngine.Analytics.Analytics.CustomEvent("dateLateDecrypt failed");
        }
        try
        {
            // Parsing uses the current culture, so the string given to SetDateLate should be a
            // date in that culture; a failed parse also resets the stored value to now.
            dateLate = DateTime.Parse(dateLateDecrypt);
        }
        catch
        {
            dateLate = DateTime.Now;
            PlayerPrefs.SetString(playerPrefsName, tempEnrypt);
            UnityEngine.Analytics.Analytics.CustomEvent("dateLateParse failed");
        }
        return dateLate;
    }

    public static void SetDateLate(string value)
    {
        string pass = "<ENCRYPTION_PASSWORD>";
        string playerPrefsName = "LastPlayTime";
        // The string is encrypted as given, with no check that it is a date.
        string enryptString = AES.Encrypt(value, pass);
        PlayerPrefs.SetString(playerPrefsName, enryptString);
    }
}
