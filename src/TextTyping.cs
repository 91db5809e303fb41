using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTyping : MonoBehaviour {
	public Text text;//Reference
	int count;
	string w="this is test script.sjkhskjdgajksgdakjgdajkgdjkagdkjagdkagdkjjgakjgkaj";
	char[] line;
	public float textSpeed;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Appends one character per textSpeed seconds. Each message is typed from its first letter, and
	/// text is appended rather than cleared.
	/// </summary>
	public void StartTyping(string s)
	{	line = s.ToCharArray();
		count = 0;
		StartCoroutine (startType (line));
	}
	IEnumerator startType(char[] s)
	{	yield return new WaitForSeconds (textSpeed);
		if (count< s.Length) {

			text.text += s [count];
			count++;
			StartCoroutine (startType (s));
		} else
			StopAllCoroutines ();
	}
}
