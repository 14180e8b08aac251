namespace LormeVel.FLE {

	/// <summary>
	/// What a data listener gets: the event's name and its data.
	/// </summary>
	public class CEvent {

		public string name;
		public object data;

		public CEvent(string name, object data) {
			this.name = name;
			this.data = data;
		}
	}
}
