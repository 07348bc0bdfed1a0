using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds the scene, carries out the actions read from standard input and prints each
/// change at the end of the frame that made it.
/// </summary>
public static class Program
{
    static Dictionary<string, string> shown;

    public static void Main()
    {
        // Makes float.Parse on wait lines and the printed numbers use '.' on any machine locale,
        // so input and output read the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Dictionary<string, GameObject> objects = Scene.Build();
        // This baseline is taken before any input, so the first action prints only what it
        // changed.
        shown = State();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The line splits into at most two parts, the command and the rest of the line, so a
            // value may hold spaces. A blank line gives an empty first word and does nothing.
            string[] words = line.Trim().Split(' ', 2);
            try
            {
                if (words[0] == "wait")
                {
                    Scene.Play(float.Parse(words[1]), PrintChanges);
                }
                else if (words[0] == "key")
                {
                    // A key press prints nothing itself; its effects show with the next wait or
                    // action.
                    EngineLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
                }
                else if (words[0] != "")
                {
                    Act(objects, words[0], words.Length > 1 ? words[1] : null);
                    PrintChanges();
                }
            }
            catch (Exception e)
            {
                // GetBaseException unwraps the TargetInvocationException that reflection adds, so
                // the message is the one actually thrown. The line is dropped and reading goes on.
                Console.Error.WriteLine("skipped: " + line + " (" + e.GetBaseException().Message + ")");
            }
        }
    }

    /// <summary>
    /// On the object, else on its first component that has the member: calls a method with the
    /// value as its argument, or sets a field or property to it.
    /// </summary>
    public static void Act(Dictionary<string, GameObject> objects, string target, string value)
    {
        string[] names = target.Split('.', 2);
        GameObject gameObject = objects[names[0]];
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // The object is searched first, then its components in order; the first holder with the
        // member wins.
        foreach (object holder in new object[] { gameObject }.Concat(gameObject.components))
        {
            Type type = holder.GetType();
            // Methods may be non-public, but fields and properties are found only when public. An
            // overloaded method name makes GetMethod throw, and Main skips the line.
            MethodInfo method = type.GetMethod(names[1], flags);
            FieldInfo field = type.GetField(names[1]);
            PropertyInfo property = type.GetProperty(names[1]);
            if (method != null)
            {
                ParameterInfo[] parameters = method.GetParameters();
                // Every parameter receives the same value; a parameterless method ignores it.
                method.Invoke(holder, parameters.Select(p => Convert(value, p.ParameterType)).ToArray());
                return;
            }
            if (field != null)
            {
                field.SetValue(holder, Convert(value, field.FieldType));
                return;
            }
            if (property != null)
            {
                property.SetValue(holder, Convert(value, property.PropertyType));
                return;
            }
        }
        throw new MissingMemberException(target);
    }

    static object Convert(string value, Type type)
    {
        // When no value is given, value types get their default (0, false) and reference types get
        // null.
        if (value == null)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        // Parsed with the invariant culture, e.g. "1.5" for a float or "true" for a bool.
        return System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
    }

    /// <summary>
    /// Each object's active state, its components' public values that aren't references to other
    /// objects or components, a Renderer's texture offset and the Cursor.
    /// </summary>
    static Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        foreach (GameObject gameObject in EngineLoop.objects)
        {
            state[gameObject.name + ".active"] = gameObject.activeSelf.ToString();
            foreach (Component component in gameObject.components)
            {
                // Keys look like "name.Type.member". Two components of one type on an object share
                // keys, and the later one wins.
                string prefix = gameObject.name + "." + component.GetType().Name + ".";
                Type type = component.GetType();
                IEnumerable<(string, Type, object)> members =
                    type.GetFields().Select(f => (f.Name, f.FieldType, f.GetValue(component))).Concat(
                    type.GetProperties().Select(p => (p.Name, p.PropertyType, p.GetValue(component))));
                foreach ((string name, Type memberType, object value) in members)
                {
                    if (memberType == typeof(Sprite) || memberType == typeof(Texture))
                    {
                        // Sprites and textures are recorded by asset name so a swap shows as a
                        // change; other engine object references are left out.
                        state[prefix + name] = value == null ? "null" : ((UnityEngine.Object)value).name;
                    }
                    else if (!typeof(UnityEngine.Object).IsAssignableFrom(memberType))
                    {
                        state[prefix + name] = value == null ? "null" : value.ToString();
                    }
                }
                if (component is Renderer renderer)
                {
                    state[prefix + "textureOffset"] = renderer.material.GetTextureOffset("_MainTex").ToString();
                }
            }
        }
        state["Cursor.lockState"] = Cursor.lockState.ToString();
        state["Cursor.visible"] = Cursor.visible.ToString();
        return state;
    }

    static void PrintChanges()
    {
        Dictionary<string, string> state = State();
        foreach (KeyValuePair<string, string> pair in state)
        {
            // Keys new since the last snapshot count as changes; keys that vanished are not
            // reported.
            if (!shown.TryGetValue(pair.Key, out string old) || old != pair.Value)
            {
                Console.WriteLine(Time.time.ToString("F2") + " " + pair.Key + " = " + pair.Value);
            }
        }
        // Each change is printed once, since the next comparison starts from this snapshot.
        shown = state;
    }
}
