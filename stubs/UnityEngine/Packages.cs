// Stand-in for the Unity engine, not Unity itself: the members of Unity's other namespaces and
// packages (audio mixer, scene manager, input system, sprite resolver) that the scripts in src/ use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);

        public override string ToString() => string.Join(", ", values.Select(v => v.Key + "=" + v.Value));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the frame: every object goes and the host builds it.
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public struct CallbackContext
        {
            public bool started;
        }
    }

    public class Mouse
    {
        public readonly Vector2Control position = new Vector2Control();

        public static Mouse current { get; } = new Mouse();
    }

    public class Vector2Control
    {
        public Vector2 ReadValue() => Engine.mouse;
    }
}

namespace UnityEngine.U2D.Animation
{
    public class SpriteResolver : Behaviour
    {
        private string category;
        private string label;

        public void SetCategoryAndLabel(string category, string label)
        {
            this.category = category;
            this.label = label;
        }

        public string GetLabel() => label;

        public override string ToString() => $"category={category}, label={label}";
    }
}

// Only imported by the scripts: each namespace holds one empty type so that it exists.
namespace UnityEngine.UIElements
{
    public class VisualElement
    {
    }
}

namespace UnityEngine.PlayerLoop
{
    public struct PlayerLoopSystem
    {
    }
}
