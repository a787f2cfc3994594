// Plays the engine's part for the game: builds the boot scene (Scenes.cs), then runs frames at 60 a second and
// reads a player's taps, touches and keys as typed commands, one a line, until the end of standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Length of every frame the host runs; Run turns seconds into a count of these, so "wait 1"
	/// runs 60 frames.
	/// </summary>
	const float Frame = 1f / 60f;

	public static void Main()
	{
		// The boot scene is built before the first command is read, so every command acts on a
		// loaded scene.
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Boot()
	{
		Scenes.Register();
		Engine.Load("boot");
	}

	public static void Do(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// The text after the first word with its inner spaces kept, so "show Main Camera" names
		// the object "Main Camera", where words[1] would hold only "Main".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		// A missing word, a bad number, an unknown key or a missing object throws inside the try
		// and becomes one error line; reading goes on with the next line.
		try
		{
			switch (words[0])
			{
			case "wait":
				Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "tap":
				// Engine.Step clears mouseDown, the touches and the keys gone down at the end of
				// the frame, so a tap or a touch lasts exactly one frame.
				Input.mousePosition = Centre(rest);
				Input.mouseDown = true;
				Run(Frame);
				return;
			case "touch":
				Input.touchList.Add(new Touch { phase = TouchPhase.Began, position = Centre(rest) });
				Run(Frame);
				return;
			case "key":
			case "hold":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Input.held.Add(key);
				Input.down.Add(key);
				// The key stays in held for the whole run, even when the run throws, while down
				// holds it only for the first frame; "hold Space 0.5" keeps Space held for 30
				// frames.
				try
				{
					Run(words[0] == "key" ? Frame : float.Parse(words[2], CultureInfo.InvariantCulture));
				}
				finally
				{
					Input.held.Remove(key);
				}
				return;
			case "send":
				Send(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
				Run(Frame);
				return;
			case "show":
				Show(rest);
				return;
			case "pref":
				Console.WriteLine(rest + " = " + PlayerPrefs.GetInt(rest));
				return;
			}
			Debug.LogError("unknown command: " + line);
		}
		catch (Exception e)
		{
			Debug.LogError(line + ": " + e.Message);
		}
	}

	static void Run(float seconds)
	{
		// Seconds round to the nearest whole frame count: 0.5 gives 30 frames, and anything under
		// half a frame or negative runs none.
		for (int i = Mathf.RoundToInt(seconds / Frame); i > 0; i--)
		{
			// Step returns the name of the scene it loaded at the end of the frame, else null, so
			// each load is printed once.
			string scene = Engine.Step(Frame);
			if (scene != null)
				Console.WriteLine("scene " + scene);
		}
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object " + name);
		return go;
	}

	static Vector3 Centre(string name)
	{
		GUITexture texture = Find(name).guiTexture;
		if (texture == null)
			throw new ArgumentException(name + " has no GUITexture");
		Rect r = texture.GetScreenRect();
		// Centre of the texture's screen rect: Play in the menu, at (0.45, -0.5) with a 100-pixel
		// inset, gives (576 + 50, -400 + 50) = (626, -350), below the screen.
		return new Vector3(r.x + r.width / 2f, r.y + r.height / 2f, 0f);
	}

	// A Collision with ARG for OnCollision messages, ARG's Collider for OnTrigger ones, else the string.
	static void Send(GameObject target, string message, string arg)
	{
		object value = arg;
		if (arg != null && message.StartsWith("OnCollision"))
		{
			GameObject other = Find(arg);
			value = new Collision { gameObject = other, rigidbody = other.rigidbody };
		}
		else if (arg != null && message.StartsWith("OnTrigger"))
			value = Find(arg).GetComponent<Collider>();
		target.SendMessage(message, value);
	}

	static void Show(string name)
	{
		// First object of that name in the engine's list; its active state is reported, not
		// required.
		GameObject go = Engine.objects.Find(o => o.name == name);
		if (go == null)
			throw new ArgumentException("no object " + name);
		Vector3 p = go.transform.position;
		string line = string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.###}, {2:0.###}, {3:0.###}), {4}", name, p.x, p.y, p.z, go.activeInHierarchy ? "active" : "inactive");
		// A GUIText wins over a GUITexture when an object has both.
		if (go.guiText != null)
			line += ", text \"" + go.guiText.text + "\"";
		else if (go.guiTexture != null)
		{
			Rect r = go.guiTexture.GetScreenRect();
			line += string.Format(CultureInfo.InvariantCulture, ", rect ({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", r.x, r.y, r.width, r.height);
		}
		if ((go.guiText != null && !go.guiText.enabled) || (go.guiTexture != null && !go.guiTexture.enabled))
			line += ", hidden";
		Console.WriteLine(line);
	}
}
