// Stand-in for the BepInEx mod loader. The config file is read and written for real.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;

namespace BepInEx
{
	public class BepInPlugin(string guid, string name, string version) : Attribute
	{
		public readonly string GUID = guid;
	}

	public class BaseUnityPlugin : UnityEngine.MonoBehaviour
	{
		public ConfigFile Config { get; }

		protected BaseUnityPlugin()
		{
			Config = new ConfigFile($"BepInEx/config/{GetType().GetCustomAttribute<BepInPlugin>().GUID}.cfg");
		}
	}
}

namespace BepInEx.Configuration
{
	public class ConfigFile
	{
		readonly string m_path;
		/// <summary>
		/// False by default here, unlike BepInEx, where it starts true.
		/// </summary>
		public bool SaveOnConfigSet;

		public ConfigFile(string path)
		{
			m_path = path;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
		}

		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
		{
			var entry = (File.Exists(m_path) ? File.ReadAllLines(m_path) : []).SkipWhile(line => line.Trim() != $"[{section}]").Skip(1)
				.TakeWhile(line => !line.StartsWith("[")).Select(line => line.Split('=', 2)).FirstOrDefault(pair => pair.Length == 2 && pair[0].Trim() == key);
			if (entry == null && SaveOnConfigSet)
			{
				File.AppendAllText(m_path, $"[{section}]\n## {description}\n{key} = {defaultValue}\n\n");
			}
			return new ConfigEntry<T> { Value = entry == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(entry[1].Trim()) };
		}
	}

	public class ConfigEntry<T>
	{
		/// <summary>
		/// Setting it saves nothing and raises no event, unlike BepInEx.
		/// </summary>
		public T Value;
	}
}
