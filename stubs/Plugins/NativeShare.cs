// Stands in for the NativeShare plug-in: there is no share sheet, so Share prints what it would
// hand to one.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class NativeShare
{
    readonly List<string> files = new List<string>();
    string text = string.Empty;

    public NativeShare AddFile(string filePath)
    {
        files.Add(filePath);
        return this;
    }

    public NativeShare SetText(string value)
    {
        text = value;
        return this;
    }

    public void Share()
    {
        foreach (string file in files)
        {
            Device.Say(File.Exists(file) ? "share file " + file : "share file " + file + " (does not exist)");
        }
        if (text.Length > 0)
        {
            Device.Say("share text " + text);
        }
    }
}
