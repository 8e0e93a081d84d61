// Stand-in for the ad SDK's tool: it prints the page it was asked to open.
using UnityEngine;

public class DXAdTool : MonoBehaviour
{
    public static DXAdTool Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowYSZC()
    {
        print("DXAdTool stand-in: open the privacy policy");
    }

    public void ShowMoreGame()
    {
        print("DXAdTool stand-in: open the more-games page");
    }
}
