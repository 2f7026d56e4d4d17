using UnityEngine;

/// <summary>
/// Message dialog with one or two buttons; each button sends its method name to its target.
/// </summary>
public class Dialog : MonoBehaviour
{
	public int width;
	public int height;
	public bool singleButton;
	public bool closeButtonEnabled = true;
	public string firstButtonText = "はい";
	public string secondButtonText = "いいえ";
	public string message;
	public string title;

	GameObject firstTarget;
	string firstMethod;
	GameObject secondTarget;
	string secondMethod;

	#region singleton

	static Dialog _instance;

	/// <summary>
	/// Like PauseWindow, it must start active in the scene and is hidden the first time it is
	/// looked up.
	/// </summary>
	public static Dialog instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Dialog>();
				_instance.gameObject.SetActive(false);
			}
			return _instance;
		}
	}
	#endregion

	public void SetRect(int width, int height)
	{
		this.width = width;
		this.height = height;
	}

	public void SetButtonText(string first, string second)
	{
		firstButtonText = first;
		secondButtonText = second;
	}

	public void DisableCloseButton()
	{
		closeButtonEnabled = false;
	}

	public void Open(string message, GameObject firstTarget, string firstMethod, GameObject secondTarget, string secondMethod, string title)
	{
		this.message = message;
		this.firstTarget = firstTarget;
		this.firstMethod = firstMethod;
		this.secondTarget = secondTarget;
		this.secondMethod = secondMethod;
		this.title = title;
		gameObject.SetActive(true);
	}

	public void OnFirstButtonClicked()
	{
		Send(firstTarget, firstMethod);
	}

	/// <summary>
	/// The second button, and the close button; a single-button dialog has only the first callback.
	/// </summary>
	public void OnSecondButtonClicked()
	{
		if (singleButton)
		{
			Send(firstTarget, firstMethod);
		}
		else
		{
			Send(secondTarget, secondMethod);
		}
	}

	/// <summary>
	/// Closes first, so a callback may open the dialog again.
	/// </summary>
	void Send(GameObject target, string method)
	{
		Close();
		if (target)
		{
			target.SendMessage(method);
		}
	}

	/// <summary>
	/// Hides the dialog and puts back its defaults, since callers set only what differs.
	/// </summary>
	public void Close()
	{
		singleButton = false;
		closeButtonEnabled = true;
		firstButtonText = "はい";
		secondButtonText = "いいえ";
		gameObject.SetActive(false);
	}
}
