using UnityEngine;

public partial class guoneishow : MonoBehaviour
{
    /// <summary>
    /// The loading object shown with this one on the first Chinese start.
    /// </summary>
    public GameObject loading;
}
