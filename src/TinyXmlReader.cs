using System;
using System.Collections.Generic;
/// <summary>
/// Forward-only tag scanner. Each Read moves to the next '&lt;' and sets tagName, isOpeningTag and,
/// for opening tags, content. Attributes are skipped, not parsed.
/// </summary>
public class TinyXmlReader {
	private int idx;
	public bool isOpeningTag;
	
	private string xmlString = string.Empty;
	public string tagName = string.Empty;
	public string content = string.Empty;
	
	public TinyXmlReader(string newXmlString)
	{
		xmlString = newXmlString;
	}
	
	/// <summary>
	/// Like string.IndexOf but not exactly the same
	/// </summary>
	private int IndexOf(char _c, int _i)
	{
		// Returns -1 when the character is absent or the start is past the end.
		for (int i = _i; i < xmlString.Length; ++i)
		{
			if (xmlString[i] == _c) { return i; }
		}
		
		return -1;
	}
	
	/// <summary>
	/// add idx pointer into the next tag, 
	/// set istagOpen true if tag is an opening tag
	/// </summary>
	/// <returns>false if can not add idx into any next tag or idx is used up</returns>
	public bool Read()
	{
		if (idx > -1)
		{
			//this means idx is not an idx of a tag ('<' idx) yet
			idx = xmlString.IndexOf("<", idx);
		}
		//make sure idx pointer is not used up
		if (idx == -1) { return false; }
		
		// Step past '<'.
		idx += 1;
		int idxTagEnd = IndexOf('>', idx);
		int idxSpace = IndexOf(' ', idx);
		// The name ends at the first space before '>', otherwise at '>'. "<item id='1'>" gives
		// "item", and "<a/>" gives "a/" as an opening tag.
		if (idxSpace == -1 || idxTagEnd < idxSpace)
		{
			//if a space is after the >, then all stuff in-between are attributes
			//in this case, the space is ignored as if it is not existed
			idxSpace = idxTagEnd;
		}
		
		if (idxTagEnd == -1) { return false; }
		
		//get tag name, which exclude the first '<' and '...' after space or '>'
		tagName = xmlString.Substring(idx, idxSpace - idx);
		// idx is left on '>' so the content search starts after it.
		idx = idxTagEnd;
		
		//for ending tag </...>, there is a "/" in the first character of tagName, so remove it
		if (tagName.StartsWith("/"))
		{
			isOpeningTag = false;
			tagName = tagName.Remove(0, 1);
		}
		else
		{
			isOpeningTag = true;
		}
		
		//get tag content
		if (isOpeningTag)
		{
			//content is a text between this opening tag and next '<" character
			int idxNextTag = xmlString.IndexOf("<", idx);
			// An opening tag with no later '<' returns false, though tagName is already set.
			if (idxNextTag == -1) { return false; }
			// Text between '>' and the next '<', trimmed: "<a> hi </a>" gives "hi". Closing tags
			// leave the previous content in place.
			content = xmlString.Substring(idx + 1 , idxNextTag - idx - 1);
			content = content.Trim();
		}
		return true;
	}
	
	/// <summary>
	/// Same as Read() but it return false if tag name of newly created tag and istagOpen match with param
	/// </summary>
	/// <returns>true if tag name and isTagOpen match</returns>
	public bool Read(string endingTag)
	{
		// Also returns false on the matching closing tag, so a loop on Read("list") stops at
		// </list>.
		bool rt = Read();
		if (tagName == endingTag && isOpeningTag == false) { rt = false; }
		return rt;
	}
}
