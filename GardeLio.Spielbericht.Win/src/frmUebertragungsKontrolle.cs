using System;
using GardeLio.Spielbericht.Tools;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Übertragungskontrolle nach dem Versiegeln: der Online-Status des Berichts mit dem
	/// Übertragungsprotokoll, aus dem der Bericht erneut gesendet werden kann.
	/// </summary>
	public class frmUebertragungsKontrolle : OnlineStatus
	{
		public frmUebertragungsKontrolle(Spiel Bericht)
		{
			Init(Bericht);
			this.Text = "VELTEVIK-Spielbericht -> Übertragungskontrolle";
		}
	}
}
