using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start's own scenes with its commands, and reads what they show, what was saved and
/// what the Android side was asked.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Launches the game as a new process would: nothing of an earlier launch is left but the saved
    /// data, and the Android side answers the switches given.
    /// </summary>
    protected void Launch(int adSwitch = 0, int blackClose = 0, int blackClose2 = 0)
    {
        Environment.SetEnvironmentVariable("getAdSwitch1", adSwitch.ToString());
        Environment.SetEnvironmentVariable("blackClose", blackClose.ToString());
        Environment.SetEnvironmentVariable("blackClose2", blackClose2.ToString());
        Engine.Quit();
        foreach (FieldInfo field in typeof(Program).Assembly.GetTypes()
            .Where(t => t.Namespace != "UnityEngine" && !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsInitOnly && !f.IsLiteral))
        {
            field.SetValue(null, null);
        }
        Program.Load("Menu");
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    /// <summary>
    /// The lines that the show command writes now.
    /// </summary>
    protected string[] Shown()
    {
        int start = output.GetStringBuilder().Length;
        Program.Execute("show");
        return output.ToString().Substring(start).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// How often the output so far holds the text.
    /// </summary>
    protected int Count(string text)
    {
        return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
    }

    /// <summary>
    /// No script threw, and no command failed.
    /// </summary>
    public void Dispose()
    {
        Assert.DoesNotContain("Error:", output.ToString());
        Assert.DoesNotContain("cannot do", output.ToString());
    }
}
