/*
 * Stores each saved value as a single line in its own file, with the path built by joining the
 * directory and the name with "/". When a file cannot be opened, each loader returns a fallback
 * instead of throwing: 0 for LoadFile, -1 for LoadManual and the current local time for LoadTime.
 * Callers turn those fallbacks into defaults.
 */
using System.IO;
using System.Text.RegularExpressions;
using System;
using UnityEngine;

public class ReadAndWrite{

    float high = 0.0f;
    int manual = 0;
    /// <summary>
    /// CreateText truncates an existing file, so each call replaces the previous value.
    /// </summary>
    public void CreateFile(string path, string name, string info)
    {
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "/" + name);
        sw = t.CreateText();
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }

    public float LoadFile(string path, string name)
    {        
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path + "/" + name);
        }
        catch
        {
            return 0.0f;
        }
        string info = sr.ReadLine();
        // The line must be an optional minus sign and digits, then an optional point and more
        // digits, such as "-12" or "3.5". Anything else loads as 0.
        if (info!=null&&Regex.IsMatch(info, "^[-]?\\d+[.]?\\d*$"))
        {
            high = float.Parse(info);
        }
        else
        {
            high = 0.0f;
        }
        sr.Close();
        sr.Dispose();
        if (info == null)
        {
            return 0.0f;
        }
        else
        {
        }
        return high;
    }

    public int LoadManual(string path, string name)
    {        
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path + "/" + name);
        }
        catch
        {
            return -1;
        }
        string info = sr.ReadLine();
        if (info != null && Regex.IsMatch(info, "^[-]?\\d+[.]?\\d*$"))
        {
            manual = int.Parse(info);
        }
        else
        {
            manual = -1;
        }
        sr.Close();
        sr.Dispose();
        if (info == null)
        {
            return -1;
        }
        else
        {
        }
        return manual;
    }

    /// <summary>
    /// Returns the current time for a missing, empty or unparseable file, so the caller sees no
    /// elapsed time.
    /// </summary>
    public DateTime LoadTime(string path, string name)
    {
        StreamReader sr = null;
        string info;
        try
        {
            sr = File.OpenText(path + "/" + name);
        }
        catch
        {
            return DateTime.Now.ToLocalTime();
        }
         info = sr.ReadLine();
        sr.Close();
        sr.Dispose();      
        if (info == null)
        {
            return DateTime.Now.ToLocalTime();
        }
        else
        {
            try
            {
                DateTime.Parse(info);
            }
            catch
            {
                return DateTime.Now.ToLocalTime();
            }
            return DateTime.Parse(info);
        }
    }

    /// <summary>
    /// File.Delete does not throw when the file is absent.
    /// </summary>
    public void DeleteFile(string path, string name)
    {
        File.Delete(path + "/" + name);
    }
}
