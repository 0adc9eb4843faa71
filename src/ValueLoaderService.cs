/*
 * Loads eight JSON settings files from Resources under Settings, parses each with SimpleJSON, and
 * answers colon-separated lookups against them. Setup must run first, since it sizes _fileText;
 * GetObject walks the parsed files in list order and returns the first node the whole path
 * reaches, or null.
 */
namespace Draterex
{
	using System;
	using System.Collections.Generic;
	using SimpleJSON;
	using UnityEngine;

	public class ValueLoaderService : ValueLoaderServiceBase
	{
		/// <summary>
		/// Order matters: a path found in an earlier file hides the same path in later ones.
		/// </summary>
		private string[] _files = new string[]
		{
			"Vehicles",
            "Input",
            "Items",
            "Levels",
            "Analytics",
			"DefaultSettings",
			"Skills",
			"Scores"
		};

		private string[] _fileText;

		private List<JSONNode> parsedFiles = new List<JSONNode>();
		
		public override void Setup()
		{
			base.Setup();			
			_fileText = new string[_files.Length];
			LoadFiles();
		}
		/// <summary>
		/// Used to reset all values to default. Reloads all resource files.
		/// </summary>
		public void Reset()
		{
			LoadFiles();
		}

		private void LoadFiles()
		{
			// Clear the parsed files.
			parsedFiles.Clear();
			for (int i = 0; i < _files.Length; i++)
			{
				// Each name must load as a TextAsset, or reading .text throws.
				_fileText[i] = (Resources.Load("Settings/" + _files[i]) as TextAsset).text;
				parsedFiles.Add(JSON.Parse(_fileText[i]));
			}
		}

		/// <summary>
		/// "Analytics:Jumps:event" splits into Analytics, Jumps and event; the first part is a key
		/// inside each file's root, not a file name.
		/// </summary>
		public JSONNode GetObject(string name)
		{
			List<string> paths = new List<string>();
			int breakLocation = 0;
			do
			{
				breakLocation = name.IndexOf(":");
				if (breakLocation == -1)
				{
					paths.Add(name);
					break;
				}
				paths.Add(name.Substring(0, breakLocation));
				name = name.Remove(0,breakLocation + 1);
			} while (breakLocation != -1) ;
						
			JSONNode node = null;
			for (int i = 0; i < parsedFiles.Count; i++)
			{
				node = parsedFiles[i];
				if (node != null)
				{
					for (int j = 0; j < paths.Count; j++)
					{
						node = node[paths[j]];
						if (node == null)
							break;
					}
				}
				if (node != null)
					break;
			}	
			return node;
		}

    }
}
