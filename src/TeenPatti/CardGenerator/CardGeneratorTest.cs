/*
 * A MonoBehaviour holding a card suit and rank; Unity adds a GuiView to any object this is added
 * to.
 */
using CmnTools.Suice;
using BranoVex.CardGame.Model;
using UnityEngine;
using BranoVex.Interface;

namespace TeenPatti.CardGenerator
{
	[System.Serializable, RequireComponent(typeof(GuiView))]
	public class CardGeneratorTest : MonoBehaviour
	{
		public CardSuit Suit { get; internal set; }
		public CardRank Rank { get; internal set; }
	}
}
