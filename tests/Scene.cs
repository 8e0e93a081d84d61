using System;
using System.Buffers.Binary;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game in a working folder of its own; the scripts' static state is
/// put back after it.
/// </summary>
public abstract class Scene : IDisposable
{
    readonly string home = Directory.GetCurrentDirectory();

    protected Scene()
    {
        Host.Reset();
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
    }

    public void Dispose()
    {
        var dir = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(home);
        Directory.Delete(dir, true);
        LanguageManager._instance = null;
        PayManager._instance = null;
        PayManager.paidForTest = false;
        FileManager.addht.Clear();
        SetField(typeof(LanguageManager), null, "changeType", 2);
        SetField(typeof(guoneishow), null, "hasshow", false);
    }

    /// <summary>
    /// Sets a private field, as the inspector does.
    /// </summary>
    protected static void SetField(Type type, object target, string field, object value)
    {
        type.GetField(field, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// An inactive object, so that its fields can be set before it is activated.
    /// </summary>
    protected static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    protected static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var go = Make(name, parent);
        var c = go.AddComponent<T>();
        go.SetActive(true);
        return c;
    }

    protected static Text AddText(string name, string text, GameObject parent)
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    protected static LanguageManager Manager(int rawLanguage, bool isChinese = false, bool printText = false)
    {
        Host.deviceLanguage = rawLanguage;
        var go = Make("LanguageManager");
        var manager = go.AddComponent<LanguageManager>();
        manager.isChinese = isChinese;
        manager.printTextArrr = printText;
        manager.font = new Font();
        go.SetActive(true);
        return manager;
    }

    /// <summary>
    /// A picture under Resources; the stand-in reads only a PNG's signature and header.
    /// </summary>
    protected static void Png(string path, int width, int height)
    {
        var head = new byte[24];
        new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(head, 0);
        BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(16), width);
        BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(20), height);
        Directory.CreateDirectory(Path.GetDirectoryName("Resources/" + path));
        File.WriteAllBytes("Resources/" + path, head);
    }
}
