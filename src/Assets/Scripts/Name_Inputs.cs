/*
 * Stores the input field's text under the PlayerPrefs key Name, which Control.Lose puts into the
 * high-score record.
 */
using UnityEngine;
using UnityEngine.UI;

public class Name_Inputs : MonoBehaviour {

    public void SaveName()
    {
        PlayerPrefs.SetString("Name", gameObject.GetComponent<InputField>().text);
        Debug.Log(gameObject.GetComponent<InputField>().text);
    }

}
