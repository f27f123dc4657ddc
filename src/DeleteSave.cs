/*
 * Editor context-menu action that erases every saved PlayerPrefs key.
 */
using UnityEngine;

public class DeleteSave : MonoBehaviour
{
    [ContextMenu("Delete Save")]
    public void DeleteAllSave()
    {
        PlayerPrefs.DeleteAll();
    }
}
