/*
 * Exposes UI-callable methods for deleting a local save, resetting the player, pointer presses and
 * switching among dev, staging and prod. Each body is empty, so none changes state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class EnvSelectionController : MonoBehaviour,
    IPointerDownHandler
{
    public GameObject envModal;

    public void DeleteLocalSave()
    {
    }

    public void ResetPlayer()
    {
    }

    public void OnPointerDown( PointerEventData eventData )
    {
    }

    public void SwitchToDev()
    {
    }

    public void SwitchToStaging()
    {
    }

    public void SwitchToProd()
    {
    }

    private void Switch( string url )
    {
    }
}
