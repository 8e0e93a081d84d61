/*
 * Shows a short message that grows in, stays, and shrinks out, plus a dialog offering a rewarded
 * video before running a stored callback. The object survives scene loads, and Awake points
 * Instance at the newest one.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class Tips : MonoBehaviour
{
    [Header("提示持续时间")]
    public float durTime = 1;
    [Header("提示变化所花时间*100")]
    public float changeTime = 12;


    Action videoCallback=null;

    [SerializeField] Text textDesc;

    public static Tips Instance;
    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);

        tips.SetActive(false);
        diaGameObject.SetActive(false);
    }

    public Text text1;
    public Text text2;
    float step;

    public void ShowTips(string text)
    {
        text1.text=text;
        text2.text=text;

        // With changeTime 12, step is 1/12, so the tip reaches full size after 12 ticks of about
        // 0.01 seconds each.
        step = 1 / changeTime;

        tips.SetActive(true);

        // Stopping the running animation lets a new message start again from zero scale.
        StopAllCoroutines();

        StartCoroutine("show");
    }

    IEnumerator show()
    {
        tips.transform.localScale=Vector3.zero;

        for(int i=0;i<changeTime;i++)
        {
            tips.transform.localScale+=Vector3.one*step;
            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(durTime);

        for (int i = 0; i < changeTime; i++)
        {
            tips.transform.localScale -= Vector3.one * step;
            yield return new WaitForSeconds(0.01f);
        }

        tips.SetActive(false);
    }

    public void setVideoDia(string desc,Action succ)
    {
        diaGameObject.SetActive(true);
        textDesc.text = desc;
        videoCallback = succ;
    }

    public void onClickBtnYes()
    {
        // The dialog closes and the stored callback runs only from the video's success callback.
        ADManager._instance.showVideo(() =>
        {
            diaGameObject.SetActive(false);
            videoCallback();
        },null);
    }
    public void onClickBtnNo()
    {
        diaGameObject.SetActive(false);
        videoCallback = null;
    }
}
