using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;

/// <summary>
/// The seat view's members that UIGame4Player calls: the hand, the chips, the bet badge, the
/// dealer mark, the turn's countdown and the result, on the view's own cards and texts.
/// </summary>
public partial class UIGame4PlayerPoker
{
	private int[] mHandCards = new int[0];

	/// <summary>
	/// Back to the idle seat: no cards, no countdown.
	/// </summary>
	public void Init()
	{
		mHandCards = new int[0];
		CleanAllCard();
		mTimeCutdown.HideCutDown();
	}

	public void _playerStay()
	{
		Init();
	}

	public void ResetCard()
	{
		Init();
	}

	/// <summary>
	/// The member sits here; a click on his head marks him as the clicked one before the profile
	/// opens.
	/// </summary>
	public void InitPlayer(RoomMember member)
	{
		SetPlayerNikeName(member);
		mHeadButton.onClick.RemoveListener(onClickHeadButton);
		mHeadButton.onClick.RemoveListener(MarkClickedHead);
		mHeadButton.onClick.AddListener(MarkClickedHead);
		mHeadButton.onClick.AddListener(onClickHeadButton);
	}

	private void MarkClickedHead()
	{
		UIGame4Common.setClickedHeadUid(GetUid());
	}

	public void SetSitDown(hisMemberInfo member, bool showZhanJi)
	{
		SetPlayerNikeNameMat(member, showZhanJi);
	}

	public void SetSitUp()
	{
		mRoomMember = null;
		Init();
	}

	public void SetSitUp(int chairID, int id)
	{
		SetSitUp();
	}

	public void SetChips(long chips)
	{
		setPlayerMoney(chips, true);
	}

	public void RefreshChips(long chips, bool isPlaying)
	{
		setPlayerMoney(chips, isPlaying);
	}

	public long GetChips()
	{
		return GetPlayerMoney();
	}

	/// <summary>
	/// A seat out of the hand greys its head and shows the waiting text.
	/// </summary>
	public void SetIsPlaying(bool isPlaying)
	{
		grayHandCardHead(!isPlaying);
		setWaitTextActive(!isPlaying);
	}

	public void RefreshTurnChip(enTPBetState betState, long turnJetton)
	{
		SetPlayerBetState(betState, turnJetton);
	}

	/// <summary>
	/// The round's bets of the seat shown as one badge: a check, or the call of their sum.
	/// </summary>
	public void RefreshTurnChip(int[] bets, bool check)
	{
		long sum = 0;
		for (int i = 0; i < bets.Length; i++)
		{
			sum += bets[i];
		}
		SetPlayerBetState(check ? enTPBetState.enTPBetState_CHECK : enTPBetState.enTPBetState_CALL, sum);
	}

	/// <summary>
	/// The round's bet badge goes to the pot.
	/// </summary>
	public void ClearTurnChip()
	{
		mPlayerChip.PlayChipCollect();
	}

	public Tween ShowBetTween(bool show, Transform target, bool fast)
	{
		return ShowZhangJiaImage(show, target, fast);
	}

	public Transform GetCardPos()
	{
		return mTargetTransform;
	}

	public void _setHandCard(int[] cards, bool openCard, float time)
	{
		mHandCards = cards;
		showOpenPoker(cards, openCard, time);
	}

	/// <summary>
	/// The hole cards turn face up.
	/// </summary>
	public void OpenHandCard(float time)
	{
		showOtherPoker(mHandCards, false);
	}

	public void ShowResultCard()
	{
		showOtherPoker(mHandCards, false);
	}

	public void ShowResultCard(PotCmpRes pot)
	{
		AddPlayerEndPotCmpResShowWinText(pot);
	}

	public void HideResultCard()
	{
		EndCmpAllShowCardClean();
	}

	/// <summary>
	/// A folded hand: the cards go and the head greys.
	/// </summary>
	public void HideCard()
	{
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < mUnOpenPokerArray.Length; i++)
		{
			mUnOpenPokerArray[i].gameObject.SetActive(false);
		}
		grayHandCardHead(true);
	}

	public void InitOption(bool flag)
	{
		mTimeCutdown.HideCutDown();
	}

	/// <summary>
	/// The turn's countdown, its remaining and whole time in milliseconds.
	/// </summary>
	public void ShowChipCircle(long id, long remainTime, long totalTime)
	{
		mTimeCutdown.ShowCutdown((int)remainTime, (int)totalTime);
	}

	public void RefreshSpeakAni(string type, float remainTime)
	{
		mTimeCutdown.ShowCutdown((int)(remainTime * 1000), (int)(remainTime * 1000));
	}

	/// <summary>
	/// The winner's hole cards: those in his best five show white and marked, the others grey.
	/// </summary>
	public void ShowPutid(CmpPlayer player, int[] keyCards)
	{
		for (int i = 0; i < mUnOpenPokerArray.Length && i < player.holeCards.Length; i++)
		{
			bool best = System.Array.IndexOf(player.cardList, player.holeCards[i]) >= 0;
			mUnOpenPokerArray[i].color = best ? mColorCardWhite : mColorCardGray;
			mUnOpenPokerArray[i].transform.Find("SelectPoker").gameObject.SetActive(System.Array.IndexOf(keyCards, player.holeCards[i]) >= 0);
		}
	}
}
