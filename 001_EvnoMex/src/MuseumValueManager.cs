/*
 * Keeps the player's museum value in step with game notifications. Awake subscribes a handler to
 * each relevant static NotificationCenter event. Each handler adds the amount that its event
 * carries to player.Museum.Value and then raises the static OnMuseumValueChanged event. OnDestroy
 * removes the same handlers. SetPlayer must supply the player before any of these notifications
 * fire, since every handler dereferences it.
 */
using UnityEngine;

public class MuseumValueManager : MonoBehaviour, IPlayerRequired
{
    public delegate void MuseumValueChanged();
    /// <summary>
    /// Static, so listeners receive changes from any instance without holding a reference to it.
    /// The event carries no value, so listeners read the new total from the player.
    /// </summary>
    public static event MuseumValueChanged OnMuseumValueChanged;

    private IPlayer player;

    public void SetPlayer(IPlayer player)
    {
        this.player = player;
    }

    private void Awake()
    {
        // The subscriptions go to static events, which would keep this component reachable after
        // it is destroyed. OnDestroy removes each one for that reason.
        NotificationCenter.OnConstructionFinished += OnConstructionFinished;
        NotificationCenter.OnDecorationPlaced += OnDecorationPlaced;
        NotificationCenter.OnPictureScored += OnPictureScored;
        NotificationCenter.OnMuseumValueIncreased += OnMuseumValueIncreased;
        NotificationCenter.OnCollectionCompleted += OnCollectionCompleted;
        NotificationCenter.OnArtifactFound += OnArtifactFound;
        NotificationCenter.OnGiftShopItemFound += OnGiftShopItemFound;
    }

    private void OnConstructionFinished(IBuildingState buildingState)
    {
        player.Museum.Value += buildingState.MuseumValue;
        TriggerOnMuseumValueChanged();
    }

    private void OnDecorationPlaced(PBConfig.DecorationConfig decorationConfig)
    {
        player.Museum.Value += decorationConfig.MuseumValue;
        TriggerOnMuseumValueChanged();
    }

    private void OnPictureScored(PictureScoreData psd, PictureScoredInfo info)
    {
        // Museum value is added only when the scored picture earned mastery. Other scores leave
        // the value and the change event untouched.
        if(psd.masteryEarned)
        {
            player.Museum.Value += psd.slotMasteryMV;
            TriggerOnMuseumValueChanged();
        }
    }

    private void OnMuseumValueIncreased(long value)
    {
        player.Museum.Value += value;
        TriggerOnMuseumValueChanged();
    }

    private void OnCollectionCompleted(PBConfig.LevelConfig levelConfig)
    {
        player.Museum.Value += levelConfig.CollectionMuseumValue;
        TriggerOnMuseumValueChanged();
    }

    private void TriggerOnMuseumValueChanged()
    {
        // The null check avoids invoking an event that has no subscribers.
        if(OnMuseumValueChanged != null)
            OnMuseumValueChanged();
    }

    /// <summary>
    /// The XP argument is ignored here. Only the museum value is applied.
    /// </summary>
    private void OnGiftShopItemFound(int museumValue, int playerXp)
    {
        player.Museum.Value += museumValue;
        TriggerOnMuseumValueChanged();
    }

    private void OnArtifactFound(int museumValue, int playerXp)
    {
        player.Museum.Value += museumValue;
        TriggerOnMuseumValueChanged();
    }

    private void OnDestroy()
    {
        NotificationCenter.OnConstructionFinished -= OnConstructionFinished;
        NotificationCenter.OnDecorationPlaced -= OnDecorationPlaced;
        NotificationCenter.OnPictureScored -= OnPictureScored;
        NotificationCenter.OnMuseumValueIncreased -= OnMuseumValueIncreased;
        NotificationCenter.OnCollectionCompleted -= OnCollectionCompleted;
        NotificationCenter.OnArtifactFound -= OnArtifactFound;
        NotificationCenter.OnGiftShopItemFound -= OnGiftShopItemFound;
    }
}
