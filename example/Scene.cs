using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of the scene: builds its objects, joins the scripts' fields by name and
/// plays frames.
/// </summary>
public static class Scene
{
    public const float frameLength = 1f / 60;

    public static readonly Type[] scripts =
    {
        typeof(Event1), typeof(Event2), typeof(Event3), typeof(Event4), typeof(Event5), typeof(Event6),
        typeof(Event7), typeof(EndUIChange), typeof(SystemUI), typeof(TestScript), typeof(TextScript),
    };

    /// <summary>
    /// Each script on an inactive object of its own named like it in lower camel case; each null
    /// public field joined by its name to one shared, active object or to a blank placeholder.
    /// </summary>
    public static Dictionary<string, GameObject> Build()
    {
        EngineLoop.Reset();
        Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
        Dictionary<string, UnityEngine.Object> placeholders = new Dictionary<string, UnityEngine.Object>();
        GameObject Get(string name)
        {
            if (!objects.ContainsKey(name))
            {
                objects[name] = new GameObject(name);
            }
            return objects[name];
        }
        Component Add(string name, Type type)
        {
            return Get(name).GetComponent(type) ?? Get(name).AddComponent(type);
        }

        string NameOf(Type script)
        {
            return char.ToLower(script.Name[0]) + script.Name.Substring(1);
        }

        foreach (Type script in scripts)
        {
            Get(NameOf(script)).SetActive(false);
        }
        foreach (Type script in scripts)
        {
            Component component = Add(NameOf(script), script);
            foreach (FieldInfo field in script.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                Type type = field.FieldType;
                if (type == typeof(Color) && field.Name.StartsWith("black"))
                {
                    field.SetValue(component, new Color(0, 0, 0, 1));
                }
                else if (type == typeof(Color) && field.Name.StartsWith("white"))
                {
                    field.SetValue(component, new Color(1, 1, 1, 1));
                }
                else if (field.GetValue(component) != null || type == typeof(Transform) || type == typeof(Renderer))
                {
                    // Set already, or the script takes its own object's.
                }
                else if (type == typeof(GameObject))
                {
                    field.SetValue(component, Get(field.Name));
                }
                else if (typeof(Component).IsAssignableFrom(type))
                {
                    field.SetValue(component, Add(field.Name, type));
                }
                else if (type == typeof(Sprite) || type == typeof(Texture))
                {
                    if (!placeholders.ContainsKey(field.Name))
                    {
                        placeholders[field.Name] = (UnityEngine.Object)Activator.CreateInstance(type);
                        placeholders[field.Name].name = field.Name;
                    }
                    field.SetValue(component, placeholders[field.Name]);
                }
            }
        }

        foreach (string name in new[] { "hostObj", "hostSprite", "rauschObj", "sidePanel", "messageObj", "butPic", "butDoc", "butMsg", "butSet", "hiddenFilesbut", "msgAccessBut" })
        {
            Add(name, typeof(Image));
        }
        foreach (string name in new[] { "sidePanel", "messageObj", "messageTxt" })
        {
            Add(name, typeof(Outline));
        }
        Add("bakery", typeof(RawImage));
        Add("eventMan", typeof(EventManagerNew));
        for (int i = 1; i <= 7; i++)
        {
            Add("puzzleWin" + i, typeof(EmptyTrigger));
        }
        Add("testScript", typeof(Renderer));
        return objects;
    }

    /// <summary>
    /// Plays the seconds at 60 frames a second, calling afterFrame at the end of each frame.
    /// </summary>
    public static void Play(float seconds, Action afterFrame = null)
    {
        for (int frame = 0; frame < Math.Round(seconds / frameLength); frame++)
        {
            EngineLoop.RunFrame(frameLength);
            afterFrame?.Invoke();
        }
    }
}
