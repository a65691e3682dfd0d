namespace com.calbevia.instantanews.process.check {
	/// <summary>
	/// Representa o delegate para o Evento EventHandlers.
	/// </summary>
	public delegate void ChangedEventHandler (object sender, System.EventArgs e);
}
