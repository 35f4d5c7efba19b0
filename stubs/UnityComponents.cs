// Stand-in for Unity's components, UI, physics 2D, GUI and attributes (UnityEngine, UnityEngine.UI,
// UnityEngine.Events): they keep what the scripts set, for the host to show. Nothing is drawn and no
// body is moved by a solver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}
	}

	public enum RigidbodyType2D
	{
		Dynamic,
		Kinematic,
		Static
	}

	public class Rigidbody2D : Component
	{
		public RigidbodyType2D bodyType;

		public Vector2 velocity;

		public float mass = 1f;

		public void AddForce(Vector2 force)
		{
			velocity += force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public struct ContactPoint2D
	{
		public Vector2 point, normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		public static List<(Collider2D, Collider2D)> ignored = new List<(Collider2D, Collider2D)>();

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
		{
			ignored.Add((collider1, collider2));
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;

		public bool interactable = true, blocksRaycasts = true;
	}

	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class Material
	{
		public Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}
	}

	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;

		public int fontSize;

		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.labels.Add(text);
		}
	}

	public class SerializeFieldAttribute : Attribute
	{
	}

	public class MultilineAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class ContextMenuAttribute : Attribute
	{
		public ContextMenuAttribute(string itemName)
		{
		}
	}

	public class RequireComponentAttribute : Attribute
	{
		public RequireComponentAttribute(Type type)
		{
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		event UnityAction listeners;

		public void AddListener(UnityAction call)
		{
			listeners += call;
		}

		public void Invoke()
		{
			listeners?.Invoke();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;

		public Material material = new Material();
	}

	public struct ColorBlock
	{
		public Color normalColor, highlightedColor;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };

		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
