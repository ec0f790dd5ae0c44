// Stand-in for the NGUI plug-in: widgets, textures, labels, buttons, tweeners and NGUITools.Broadcast,
// with only the members that the game's scripts call. Nothing is drawn and tweeners don't animate.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public Color color = Color.white;
	int widgetWidth = 100, widgetHeight = 100;
	float aspectRatio = 1f;
	AspectRatioSource aspectSource;

	public float alpha { get { return color.a; } set { color.a = value; } }

	/// <summary>Keeps the aspect of the moment it is set when one side is set later.</summary>
	public AspectRatioSource keepAspectRatio
	{
		get { return aspectSource; }
		set
		{
			aspectSource = value;
			aspectRatio = (float)widgetWidth / widgetHeight;
		}
	}

	public int width
	{
		get { return widgetWidth; }
		set
		{
			widgetWidth = value;
			if (aspectSource == AspectRatioSource.BasedOnWidth) widgetHeight = Mathf.RoundToInt(value / aspectRatio);
		}
	}

	public int height
	{
		get { return widgetHeight; }
		set
		{
			widgetHeight = value;
			if (aspectSource == AspectRatioSource.BasedOnHeight) widgetWidth = Mathf.RoundToInt(value * aspectRatio);
		}
	}

	public virtual void MakePixelPerfect() { }

	static class Mathf
	{
		public static int RoundToInt(float f) { return (int)System.Math.Round(f, System.MidpointRounding.AwayFromZero); }
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	float fill = 1f;

	public float fillAmount
	{
		get { return fill; }
		set { fill = value < 0f ? 0f : value > 1f ? 1f : value; }
	}

	/// <summary>Sizes the widget to its texture.</summary>
	public override void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		keepAspectRatio = AspectRatioSource.Free;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	/// <summary>A disabled button's collider takes no touch.</summary>
	public bool isEnabled
	{
		get { return GetComponent<Collider>().enabled; }
		set { GetComponent<Collider>().enabled = value; }
	}
}

/// <summary>Keeps the direction that it was last played in; there is no animation.</summary>
public class UITweener : MonoBehaviour
{
	public bool playingForward = true;

	public virtual void PlayForward()
	{
		enabled = true;
		playingForward = true;
	}

	public virtual void PlayReverse()
	{
		enabled = true;
		playingForward = false;
	}

	public void ResetToBeginning() { }
}

/// <summary>Sets its widget's alpha to the end it is played towards.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 0f;

	public override void PlayForward()
	{
		base.PlayForward();
		SetAlpha(to);
	}

	public override void PlayReverse()
	{
		base.PlayReverse();
		SetAlpha(from);
	}

	void SetAlpha(float value)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = value;
	}
}

public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }
public class TweenRotation : UITweener { }

public static class NGUITools
{
	/// <summary>Sends the message to every active object.</summary>
	public static void Broadcast(string funcName)
	{
		foreach (GameObject go in World.objects.ToArray())
			if (go.activeInHierarchy) World.SendToAll(go, funcName);
	}
}
