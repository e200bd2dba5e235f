/*
 * Invokes the assigned event once on each frame in which the chosen key goes down.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class InputFromKeyboard : MonoBehaviour
{
    public KeyCode tasto;
    public UnityEvent callback;

    void Update() {
        if (Input.GetKeyDown(tasto)) callback?.Invoke();
    }
}
