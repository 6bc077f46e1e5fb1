/*
 * Label that cycles through a set of game-data keys, added or removed by key.
 */
using BranoVex.Interface.Views;


namespace BranoVex.Interface.Element{

    public interface IElementLabelCycle : IElementLabel{
		void StartCyclingLabels();
		void AddKey(GameDataKey key);
		void RemoveKey(GameDataKey key);
	}
}
