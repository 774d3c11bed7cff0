/*
 * Shows an update prompt panel at start while the static boolGameUp flag is true, and hides it
 * once Enter is pressed or OK or Cancel is clicked in UpBack. Because the flag is static, it stays
 * false for later loads of this scene in the same run, so the panel is not shown again.
 */
using UnityEngine;

public class GameUp : MonoBehaviour
{
    /// 更新面板
    public UIPanel upPanel;
    /// 是否显示更新面板
    public static bool boolGameUp = true;

    void Start()
    {
        if (boolGameUp)
        {
            upPanel.gameObject.SetActive(true);
        }
    }
    void Update()
    {

    }

    void LateUpdate()
    {
        if (boolGameUp && Input.anyKey)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)
                || ((Input.inputString.Length > 0) && (Input.inputString.ToCharArray()[0] == "\n"[0])))
            {
                upPanel.gameObject.SetActive(false);
                boolGameUp = false;
            }

        }
    }
    //是否升级点击事件
    public void UpBack(GameObject obj)
    {
        // Both buttons close the panel the same way; any other object name leaves the panel as it
        // is.
        if (obj.name == "Sprite_OK")//点击了OK确定升级
        {
            upPanel.gameObject.SetActive(false);
            boolGameUp = false;
        }
        else if (obj.name == "Sprite_Cancel")//不升级
        {
            upPanel.gameObject.SetActive(false);
            boolGameUp = false;
        }
    }

}
