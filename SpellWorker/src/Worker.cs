/*
 * Checks the spelling of single words with a WPF TextBox that has spell checking turned on and
 * lives on its own STA thread. Two auto-reset events pass control back and forth: the caller
 * writes a command and its inputs into shared fields, signals the worker thread, and blocks until
 * the worker signals back. Any exception thrown on the worker thread is stored and rethrown on the
 * calling thread. Start must run before Spell or IsWordCorrect. A separate in-memory list of user
 * words is filled from null-terminated character buffers and is never passed to the text box.
 */
using System;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Threading;
using System.Collections.Generic;

using Microsoft.Win32;

class Worker
{
#region Fields

	TextBox _textBox;
	AutoResetEvent _mainEvent;
	AutoResetEvent _threadEvent;
	object _spellLockObject;

	L_OcrLanguage _language;
	string _languageName;
	bool _isStarted;
	Exception _error;
	string _word;
	string[] _suggestions;
	Command _command;
	bool _isWordCorrect;

	List<string> _userWords;

#endregion

#region Constructor

	public Worker()
	{
	}

#endregion

#region Methods

	public bool IsStarted
	{
		get { return _isStarted;}
	}

	public L_OcrLanguage Language
	{
		get { return _language;}
	}

	public void Start(L_OcrLanguage language)
	{
		// Both events start unsignaled. The worker sets _threadEvent when it is ready and after
		// each command; the caller sets _mainEvent to hand over a command.
		_mainEvent = new AutoResetEvent(false);
		_threadEvent = new AutoResetEvent(false);
		_spellLockObject = new object();

		Thread thread = new Thread(new ThreadStart(ThreadProc));
		// WPF controls such as TextBox need a single-threaded apartment thread.
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();

		// Blocks until the worker loop is running, so the first command cannot be lost.
		_threadEvent.WaitOne();

		_language = language;
		// The name must be set before Command.Start, because the worker reads _languageName there.
		// Spanish maps to "es", French to "fr", German to "de", and any other value falls back to
		// "en".
		switch (language)
		{
			case L_OcrLanguage.Spanish:
				_languageName = "es";
				break;

			case L_OcrLanguage.French:
				_languageName = "fr";
				break;

			case L_OcrLanguage.German:
				_languageName = "de";
				break;

			default:
				_languageName = "en";
				break;
		}

		// If creating the text box throws, the exception surfaces here and _isStarted stays false.
		CallCommand(Command.Start);
		_userWords = new List<string>();
		_isStarted = true;
	}

	public void Stop()
	{
		if (!_isStarted)
			return;

		try
		{
			CallCommand(Command.Stop);
		}
		finally
		{
			// The worker is treated as stopped even if the Stop command throws.
			_isStarted = false;
		}
	}

	public string[] Spell(string word)
	{
		if (!_isStarted)
			return null;

		// Callers share _word, _suggestions and the single command slot, so only one request may
		// be in flight at a time.
		lock (_spellLockObject)
		{
			try
			{
				_word = word;
				CallCommand(Command.Spell);
				string[] suggestions = null;
				// A null result means the text box found no spelling error at the word's start.
				if (_suggestions != null)
				{
					suggestions = new string[_suggestions.Length];
					for (int i = 0; i < _suggestions.Length; i++)
						suggestions[i] = _suggestions[i];
				}

				return suggestions;
			}
			finally
			{
			}
		}
	}

	public bool IsWordCorrect(string word)
	{
		if (!_isStarted)
			return false;

		lock (_spellLockObject)
		{
			try
			{
				_word = word;
				CallCommand(Command.CheckWordIsCorrect);
				return _isWordCorrect;
			}
			finally
			{
			}
		}
	}

#endregion

#region Helper Methods

	void CallCommand(Command command)
	{
		// Clears any error from the previous command so it is not rethrown.
		_error = null;
		_command = command;

		_mainEvent.Set();
		_threadEvent.WaitOne();

		Exception error = _error;
		if (error != null)
			throw error;
	}

	void ThreadProc()
	{
		_threadEvent.Set();

		bool exit = false;
		while (!exit)
		{
			_mainEvent.WaitOne();
			try
			{
				switch (_command)
				{
					case Command.Start:
						_textBox = new TextBox();
						_textBox.Language = XmlLanguage.GetLanguage(_languageName);
						_textBox.SpellCheck.IsEnabled = true;
						break;

					case Command.Stop:
						exit = true;
						break;

					case Command.Spell:
						_textBox.Text = _word;
						// Index 0 asks only about the error at the first character. For example,
						// the text "teh" yields an error whose suggestions are copied out.
						SpellingError error = _textBox.GetSpellingError(0);
						if (error != null)
						{
							List<string> suggestions = new List<string>();
							foreach (string suggestion in error.Suggestions)
								suggestions.Add(suggestion);

							_suggestions = suggestions.ToArray();
						}
						else
						{
							_suggestions = null;
						}
						break;

					case Command.CheckWordIsCorrect:
						_textBox.Text = _word;
						error = _textBox.GetSpellingError(0);
						if (error != null)
							_isWordCorrect = false;
						else
							_isWordCorrect = true;
						break;
				}
			}
			catch (Exception ex)
			{
				_error = ex;
			}
			finally
			{
				// On Stop, the reply comes from the ShutdownFinished handler instead, so Stop
				// returns only after the dispatcher has shut down.
				if (!exit)
					_threadEvent.Set();
				else if (Dispatcher.CurrentDispatcher != null)
				{
					Dispatcher.CurrentDispatcher.ShutdownFinished += new EventHandler(CurrentDispatcher_ShutdownFinished);
					Dispatcher.CurrentDispatcher.InvokeShutdown();
				}
			}
		}
	}

	void CurrentDispatcher_ShutdownFinished(object sender, EventArgs e)
	{
		// Unsubscribes, then releases the caller that is blocked in Stop.
		Dispatcher.CurrentDispatcher.ShutdownFinished -= new EventHandler(CurrentDispatcher_ShutdownFinished);
		_threadEvent.Set();
	}

	/// <summary>
	/// Returns -13 for a null or empty word and 1 otherwise; a word already in the list is not
	/// added again.
	/// </summary>
	public unsafe int AddUserWord(char* word)
	{
		if (word == null || new string(word).Length == 0)
			return -13; // 13: Invalid Parameter
		string newWord = new string(word);
		if (_userWords.IndexOf(newWord) == -1)
			_userWords.Add(newWord);
		return 1;
	}

	/// <summary>
	/// Reads consecutive null-terminated words that end with an extra null, so "cat\0dog\0\0" adds
	/// cat and dog.
	/// </summary>
	public unsafe int AddUserWords(char* words)
	{
		if (words == null)
			return -13; // 13: Invalid Parameter
		char* tmpWords;
		tmpWords = words;
		while (*tmpWords != 0)
		{
			if (tmpWords != null && new string(tmpWords).Length > 0)
			{
				string newWord = new string(tmpWords);
				if (_userWords.IndexOf(newWord) == -1)
					_userWords.Add(newWord);
			}
			// Moves to the word's terminator, then steps past it to the next word.
			while (*tmpWords != 0)
			{
				tmpWords++;
			}
			tmpWords += 1;
		}
		return 1;
	}

	public unsafe int RemoveUserWord(char* word)
	{
		if (word == null || new string(word).Length == 0)
			return -13; // 13: Invalid Parameter
		string removeWord = new string(word);
		if (_userWords.IndexOf(removeWord) != -1)
			_userWords.Remove(removeWord);
		return 1;
	}

	public unsafe int RemoveUserWords(char* words)
	{
		if (words == null)
		{
			// A null buffer empties the whole list rather than failing.
			_userWords.Clear();
			return 1;
		}
		char* tmpWords;
		tmpWords = words;
		while (*tmpWords != 0)
		{
			if (tmpWords != null && new string(tmpWords).Length > 0)
			{
				string removeWord = new string(tmpWords);
				if (_userWords.IndexOf(removeWord) != -1)
					_userWords.Remove(removeWord);
			}
			while (*tmpWords != 0)
			{
				tmpWords++;
			}
			tmpWords += 1;
		}
		return 1;
	}

	public unsafe bool IsUserWord(char* word)
	{
		// Before Start, _userWords is null, so every word reports false.
		if (word == null || new string(word).Length == 0 || _userWords == null)
			return false;
		return (_userWords.IndexOf(new string(word)) != -1);
	}
#endregion

#region Classes, Enums, Structs, and Delegates

	enum Command
	{
		Start,
		Stop,
		Spell,
		CheckWordIsCorrect,
	}

#endregion

   // Check if .NET Framework version 3.0 or 3.5 is installed
   public static bool CanStart()
   {
      string[] versions = new string[] { "v3.0", "v3.5" };
      for (int i=0; i<versions.Length; i++)
      {
         // Looks for the registry key of each listed version and returns true at the first one
         // that exists.
         using (RegistryKey rKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\" + versions[i]))
         {
            if (rKey != null)
            {
               rKey.Close();
               return true;
            }
         }
      }
      return false;
   }
}
