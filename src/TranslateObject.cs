using UnityEngine;

/// <summary>
/// Translates this object and its children once, when it first starts.
/// </summary>
public class TranslateObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs the LanguageManager to have run Awake before this Start.
        LanguageManager._instance.changeTextPart(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
    }
}
