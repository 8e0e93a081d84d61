using UnityEngine;

/// <summary>
/// Translates on every enable, so text is redone each time the panel is shown.
/// </summary>
public class TranslateObject_enable : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        changetext();
    }
    void changetext() {
        // Needs a Text component on this same object; the next line translates its children too.
        print(transform.GetComponent<UnityEngine.UI.Text>().text);
        LanguageManager._instance.changeTextPart(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
