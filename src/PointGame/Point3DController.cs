using System.Collections.Generic;
using UnityEngine;

namespace PointGame
{
    /// <summary>
    /// The 3D table of the point game: one card set (Point3DCard) and one chip stack (Point3DChips) per seat, the
    /// card meshes by card value, the point-circle materials by point (0-9) and the chip meshes by chip value.
    /// Written from its callers (the root and the 3D cards and chips).
    /// </summary>
    internal sealed class Point3DController : MonoBehaviour
    {
        [SerializeField] Point3DCard[] m_Cards;
        [SerializeField] Point3DChips[] m_Chips;
        [SerializeField] Mesh[] m_CardMeshes;
        [SerializeField] Material[] m_PointMaterials;
        [SerializeField] Mesh[] m_ChipMeshes;
        [SerializeField] long[] m_ChipValues = { 1000000, 100000, 10000, 1000, 100, 10, 1 };
        [SerializeField] int m_StackHeight = 10;

        int mSendedCards;

        void Awake()
        {
            for (int i = 0; i < m_Cards.Length; i++)
            {
                m_Cards[i].Init(i, this);
            }
            for (int i = 0; i < m_Chips.Length; i++)
            {
                m_Chips[i].Init(this);
            }
        }

        /// <summary>a player sits: his seat's cards are shown (a player's CharId is his chair)</summary>
        internal void SwitchStronger(ClientProto.RoomMember member)
        {
            Point3DCard card = GetCards(member.chair);
            if (card != null)
            {
                card.ActivateObject();
            }
        }

        Point3DCard GetCards(int chair)
        {
            return chair >= 0 && chair < m_Cards.Length ? m_Cards[chair] : null;
        }

        /// <summary>lays a player's hand down on the table, face up</summary>
        internal void PlayerCardDown(int charId, int[] cards, bool bShowEffect = false)
        {
            Point3DCard card = GetCards(charId);
            if (cards != null && card != null)
            {
                card.DealHandCards(cards, true);
            }
        }

        /// <summary>shows a player's last (fourth) card</summary>
        internal void ShowLastCard(int charId, int cardValue, bool front, bool bShowEffect, bool hideMask)
        {
            Point3DCard card = GetCards(charId);
            if (card != null)
            {
                card.RevealFourthCard(cardValue, front, bShowEffect, hideMask);
            }
        }

        /// <summary>a card is clicked: the click sound</summary>
        internal void PlayClickSound()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
        }

        /// <summary>the hand is gathered back: no card of it is out any more</summary>
        internal void ReturnCards(int count)
        {
            mSendedCards = Mathf.Max(0, mSendedCards - count);
        }

        /// <summary>cards dealt out of the deck</summary>
        internal void AddSentCards(int count)
        {
            mSendedCards += count;
        }

        /// <summary>the mesh of a card value (tens and units: the two halves of the domino)</summary>
        internal Mesh GetCardMesh(int cardValue)
        {
            return m_CardMeshes[(cardValue / 10 % 10 * 10 + cardValue % 10) % m_CardMeshes.Length];
        }

        /// <summary>the material of a point circle (0-9)</summary>
        internal Material GetPointMaterial(int point)
        {
            return m_PointMaterials[point % m_PointMaterials.Length];
        }

        /// <summary>
        /// Splits an amount into chips, biggest value first, in stacks of m_StackHeight: valAry holds each stack's
        /// amount and meshAry each stack's chip meshes. Answers the number of chips.
        /// </summary>
        internal int FindMeshAry(long amount, out long[] valAry, out Mesh[][] meshAry)
        {
            List<long> vals = new List<long>();
            List<Mesh[]> stacks = new List<Mesh[]>();
            List<Mesh> stack = new List<Mesh>();
            long stackVal = 0;
            int count = 0;
            for (int i = 0; i < m_ChipValues.Length && amount > 0; i++)
            {
                for (; amount >= m_ChipValues[i]; amount -= m_ChipValues[i])
                {
                    stack.Add(m_ChipMeshes[i % m_ChipMeshes.Length]);
                    stackVal += m_ChipValues[i];
                    count++;
                    if (stack.Count == m_StackHeight)
                    {
                        stacks.Add(stack.ToArray());
                        vals.Add(stackVal);
                        stack.Clear();
                        stackVal = 0;
                    }
                }
            }
            if (stack.Count > 0)
            {
                stacks.Add(stack.ToArray());
                vals.Add(stackVal);
            }
            valAry = vals.ToArray();
            meshAry = stacks.ToArray();
            return count;
        }
    }
}
