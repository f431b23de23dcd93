/*
 * Displays one room row in a room list. SetData or UpdateData copies a RoomItem's id and join
 * state into the row's texts and buttons. The join and view buttons both send the stored game and
 * room ids to the lobby manager's fixed-room join. Init or Setup wires the button listeners, and
 * OnDestroy removes them. Selection and highlight share a single state: the enabled flag of the
 * row's own Image.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIRoom25PageItem : MonoBehaviour
{
    [SerializeField]
    private Text mNoText;

    [SerializeField]
    private Text mNameText;

    [SerializeField]
    private Button mJoinButton;

    [SerializeField]
    private Button mViewButton;

    /// <summary>
    /// Set by SetData or UpdateData and read by OnClick_Join, so a click before either call sends 0
    /// for both ids.
    /// </summary>
    private int mGameId;

    private int mRoomId;

    private string[] cardType = new string[] { "FUL", "FUL", "4K", "STR", "5K", "ROYAL", "HROYAL" };

    private int mCurTextCount;

    public UIRoom25Page.RoomItem RoomData { get; set; }

    public int[] SlotValues { get; private set; }

    private void OnDestroy()
    {
        // Removes the listeners before the references are nulled. A fresh UnityAction for the same
        // method on the same instance matches the one added in PreloadUIRoom25.
        this.UnheightPreset();
        this.mNoText = null;
        this.mNameText = null;
        this.mJoinButton = null;
        this.SlotValues = null;
    }

    internal void Init()
    {
        this.PreloadUIRoom25();
    }

    internal void Setup()
    {
        this.PreloadUIRoom25();
    }

    private void UnheightPreset()
    {
        this.mJoinButton.onClick.RemoveListener(new UnityAction(this.OnClick_Join));
        this.mViewButton.onClick.RemoveListener(new UnityAction(this.OnClick_Join));
    }

    /// <summary>
    /// Reads the same Image flag as IsHighlighted, so a selected row and a highlighted row look the
    /// same to callers.
    /// </summary>
    public bool IsSelected()
    {
        return base.transform.GetComponent<Image>().enabled;
    }

    public bool IsHighlighted()
    {
        return base.transform.GetComponent<Image>().enabled;
    }

    public void SetSelected(bool pOn)
    {
        base.transform.GetComponent<Image>().enabled = pOn;
    }

    private void OnClick_Join()
    {
        // Plays the button sound first, then asks the lobby to join using both ids converted to
        // strings.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(this.mGameId.ToString(), this.mRoomId.ToString(), -1L);
    }

    public void SetData(int pGameId, UIRoom25Page.RoomItem pData)
    {
        this.mCurTextCount = 0;
        this.mGameId = pGameId;
        this.mRoomId = pData.roomId;
        this.mNoText.text = pData.roomId.ToString();
        // A room that can't be joined shows the Image child on the join button and disables its
        // Button component so clicks do nothing. It also reveals the view button and shows the
        // room master's name.
        if (!pData.bCanJoin)
        {
            this.mJoinButton.transform.Find("Image").gameObject.SetActive(true);
            this.mJoinButton.GetComponent<Button>().enabled = false;
            this.mViewButton.gameObject.SetActive(true);
            this.mNameText.text = pData.roomMaster;
        }
        else
        {
            // A joinable room reverses each of those steps, so a reused row that last showed a
            // closed room is fully reset.
            this.mJoinButton.transform.Find("Image").gameObject.SetActive(false);
            this.mJoinButton.GetComponent<Button>().enabled = true;
            this.mViewButton.gameObject.SetActive(false);
            this.mNameText.text = string.Empty;
        }

        this.RoomData = pData;
    }

    /// <summary>
    /// Performs the same steps as SetData, in the same order.
    /// </summary>
    public void UpdateData(int pGameId, UIRoom25Page.RoomItem pData)
    {
        this.mCurTextCount = 0;
        this.mGameId = pGameId;
        this.mRoomId = pData.roomId;
        this.mNoText.text = pData.roomId.ToString();
        if (!pData.bCanJoin)
        {
            this.mJoinButton.transform.Find("Image").gameObject.SetActive(true);
            this.mJoinButton.GetComponent<Button>().enabled = false;
            this.mViewButton.gameObject.SetActive(true);
            this.mNameText.text = pData.roomMaster;
        }
        else
        {
            this.mJoinButton.transform.Find("Image").gameObject.SetActive(false);
            this.mJoinButton.GetComponent<Button>().enabled = true;
            this.mViewButton.gameObject.SetActive(false);
            this.mNameText.text = string.Empty;
        }

        this.RoomData = pData;
    }

    public void SetHighlighted(bool pOn)
    {
        base.transform.GetComponent<Image>().enabled = pOn;
    }

    private void PreloadUIRoom25()
    {
        // Both buttons get the same join handler, so the view button also joins the room.
        this.mJoinButton.onClick.AddListener(new UnityAction(this.OnClick_Join));
        this.mViewButton.onClick.AddListener(new UnityAction(this.OnClick_Join));
    }
}
