/*
 * Element identifiers of the chat popup: the PDM list and its add button, send and cancel buttons,
 * chat input and message scroll.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupChat {
		DynamicItemPDM,
		ElementButtonAddPDM,
		ElementButtonCancel,
		ElementButtonSend,
		ElementChatInput,
		ElementScrollPDM,
		ElementScrollTextMessage,
		ElementTextMessage,
		MappedLabelPDM,
		MappedLabelSend,
	}
}
