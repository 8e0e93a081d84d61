using UnityEngine;

public partial class Tips : MonoBehaviour
{
    /// <summary>
    /// The tip that grows, stays and shrinks.
    /// </summary>
    public GameObject tips;
    /// <summary>
    /// The watch-a-video prompt dialog.
    /// </summary>
    public GameObject diaGameObject;
}
