/*
 * Collects the strings of UI Text components into a text file of table rows. addRootText deletes
 * the old file, partText gathers unique non-numeric strings into the static addht set, and
 * WriteFile appends each row only while the manager exists with printTextArrr on.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class FileManager : MonoBehaviour
{
    /// <summary>
    /// Remembers every string seen during the run, so each text is recorded once even across
    /// separate calls.
    /// </summary>
    public  static Dictionary<string, string> addht = new Dictionary<string, string>();
    public static void addRootText(GameObject gopart)
    {
        string path = "E:/languageconfig.txt";
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
    public static void partText(GameObject gopart)
    {
        Transform[] ts = gopart.transform.GetComponentsInChildren<Transform>(true);
        foreach (var t in ts)
        {
            var text = t.GetComponent<Text>();
            if (text)
            {
                var strtext = text.text;
                if (!addht.ContainsKey(strtext))
                {
                    // The pattern also matches an empty string and values such as "-3.5" or ".",
                    // so those are never recorded.
                    if (!IsNumeric(strtext))
                    {
                        // The string enters addht even when WriteFile then skips writing, so
                        // turning printing on later will not record it.
                        addht.Add(strtext, string.Empty);

                        string lanArr = "{\"1.0\",\"\",\"" + strtext + "\"},";
                        WriteFile("E:/languageconfig.txt", lanArr);
                    }
                }
            }
        }
    }
    public static void WriteFile(string Path, string Strings)
    {
        if (LanguageManager._instance && LanguageManager._instance.printTextArrr)
        {

        }
        else
        {
            return;
        }

        if (!File.Exists(Path))
        {
            FileStream fs1 = File.Create(Path);
            fs1.Close();
            fs1.Dispose();
        }
        StreamWriter sw = new StreamWriter(Path, true, Encoding.UTF8);
        sw.WriteLine(Strings);
        sw.Close();
        sw.Dispose();
    }

    public static bool IsNumeric(string value)
    {
        return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
    }
}
