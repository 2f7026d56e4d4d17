using UnityEngine;

/// <summary>
/// Pause window.
/// </summary>
public class PauseWindow : MonoBehaviour
{
    UISprite sprite;

    #region singleton

    static PauseWindow _instance;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static PauseWindow instance
    {
        get
        {
            // FindObjectOfType skips inactive objects, so the window must start active in the
            // scene. It is hidden the first time it is looked up.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PauseWindow>();
                _instance.gameObject.SetActive(false);
            }
            return _instance;
        }
    }
    #endregion

    void Start()
    {
        sprite = GetComponent<UISprite>();
    }

    /// <summary>
    /// Update runs only while the window is active, so Escape is handled here only while the window
    /// is open.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //クリア画面出てる状態になったら表示しなくていい
            var clear = GameObject.Find("Clear");
            // With no object named "Clear", Escape always toggles the pause.
            if (clear == null || !clear.activeInHierarchy)
            {
                GameManger.instance.TogglePause();
            }
        }
    }

    /// <summary>
    /// Open this window.
    /// </summary>
    public void Open()
    {
        // Alpha is restored here because an agreed retry leaves it at 0.
        sprite.alpha = 1;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Close this window.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Calls "Go Home" .
    /// </summary>
    public void OnHomeClicked()
    {
        GameManger.instance.GoHome();
    }

    /// <summary>
    /// Calls retry confirmation dialog.
    /// </summary>
    public void OnRetryClicked()
    {
        // The pause window is hidden behind the dialog. Both the decline callback and the close
        // callback bring it back.
        sprite.alpha = 0;
        // At zero or fewer hearts, only a single-button notice is shown and no retry can happen.
        if (SaveManager.heart <= 0)
        {
            Dialog.instance.SetRect(480, 320);
            Dialog.instance.singleButton = true;
            Dialog.instance.SetButtonText("OK", string.Empty);
            // The callbacks are passed as method names on this object and must match them exactly.
            Dialog.instance.Open("ハートがありません", gameObject, "OnRetryDialogClosed", null, null, string.Empty);
        }
        else
        {
            Dialog.instance.SetRect(540, 400);
            Dialog.instance.DisableCloseButton();
            Dialog.instance.Open("ハートを1つ消費しますが\nよろしいですか？", gameObject, "OnRetryAgreed", gameObject, "OnRetryDisagreed", string.Empty);
        }
    }

    /// <summary>
    /// Calls when retry agreed.
    /// </summary>
    public void OnRetryAgreed()
    {
        //時間停止解除
        Time.timeScale = 1;
        GameManger.instance.Retry();
    }

    /// <summary>
    /// Calls when retry disagreed.
    /// </summary>
    public void OnRetryDisagreed()
    {
        sprite.alpha = 1;
    }

    public void OnRetryDialogClosed()
    {
        sprite.alpha = 1;
    }

    /// <summary>
    /// Calls Resume.
    /// </summary>
    public void OnResumeClicked()
    {
        GameManger.instance.TogglePause();
    }
}
