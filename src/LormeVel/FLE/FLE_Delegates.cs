/*
 * Declares two callback signatures, one that receives a CEvent and one that takes no arguments.
 */
namespace LormeVel.FLE {

	public delegate void DataEventHandlerFunction(CEvent e);
	public delegate void EventHandlerFunction();
}
