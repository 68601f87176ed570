// Stands in for TextMesh Pro (TMPro): its text components as plain holders of their text.
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		private string m_text = "";

		public virtual string text
		{
			get { return m_text; }
			set { m_text = value ?? ""; }
		}
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
