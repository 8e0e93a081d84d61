/*
 * Button handlers that forward clicks to DXAdTool's ShowYSZC and ShowMoreGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class yszcAndMoreGame : MonoBehaviour
{
    public void onClickYSZC()
    {
        DXAdTool.Instance.ShowYSZC();
    }
    public void onClickMore()
    {
        DXAdTool.Instance.ShowMoreGame();
    }
}
