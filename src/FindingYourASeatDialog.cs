using UnityEngine;

/// <summary>
/// Shown while an online room waits for its first table sync.
/// </summary>
public class FindingYourASeatDialog : MonoBehaviour
{
    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
