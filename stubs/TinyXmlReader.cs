// Stand-in for the outside TinyXmlReader script: a small reader of XML tags, written from
// NADSManager's calls.
public class TinyXmlReader {
	private string xml;
	private int position;
	public string tagName;
	public bool isOpeningTag;
	public string content;

	public TinyXmlReader(string xml) {
		this.xml = xml;
	}

	/// <summary>
	/// Moves to the next tag; false at the end of the text. content is the text from the end of
	/// the tag to the next tag.
	/// </summary>
	public bool Read() {
		int start = xml.IndexOf('<', position);
		int end = start < 0 ? -1 : xml.IndexOf('>', start);
		if(end < 0) {
			return false;
		}
		string tag = xml.Substring(start + 1, end - start - 1);
		isOpeningTag = !tag.StartsWith("/");
		tagName = tag.TrimStart('/').Split(' ')[0];
		position = end + 1;
		int next = xml.IndexOf('<', position);
		content = xml.Substring(position, (next < 0 ? xml.Length : next) - position);
		return true;
	}

	/// <summary>
	/// Like Read, but false at the closing tag of parent.
	/// </summary>
	public bool Read(string parent) {
		return Read() && (isOpeningTag || tagName != parent);
	}
}
