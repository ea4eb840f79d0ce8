// Stand-in for the Unity engine: AudioSource, AudioClip, ParticleSystem, AudioMixer, Canvas, the UI
// Text, Toggle and Slider, and EventSystem. What a person would see or hear is one line on standard
// output: "sound <clip>", "particles <object>", "mixer <name> = <value>".
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine("particles " + name);
        }
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            Console.WriteLine("mixer " + name + " = " + value.ToString(CultureInfo.InvariantCulture));
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>
        /// The mouse, which the first finger drives.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            return Input.current.Length > 0 && IsPointerOverGameObject(Input.current[0].fingerId);
        }

        /// <summary>
        /// True for the finger of that id when the host put it over a UI element.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return Input.overUI.Contains(pointerId);
        }
    }
}
