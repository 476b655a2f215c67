using System;
using System.Collections.Generic;

namespace DocConvert
{
	/// <summary>
	/// Parse command-line arguments to dictionary
	/// </summary>
	class Args
	{
		#region Fields
		private readonly Dictionary<string, string> _dict;
		#endregion

		#region Constructors
		private Args(string[] args)
		{
			_dict = ConstructParameters(args);
		}
		#endregion

		#region Properties
		/// <summary>
		/// True when no "--" key was given at all, even if plain values were.
		/// </summary>
		public bool IsEmpty { get { return _dict.Count < 1; } }
		#endregion

		#region Methods
		/// <summary>
		/// Converts array of strings to dictionary (key is argument name starting from '--', value is the next string)
		/// </summary>
		private static Dictionary<string, string> ConstructParameters(string[] args)
		{
			var result = new Dictionary<string, string>();

			if (args == null)
			{
				return result;
			}

			for (int i = 0; i < args.Length; i++)
			{
				var a = args[i];
				// The last argument pairs with an empty string, so a trailing key gets an empty
				// value.
				var next = i < args.Length - 1 ? args[i + 1] : string.Empty;

				// A key followed by another key is a flag with an empty value; a non-key string is
				// only ever consumed as the value of the key before it.
				if (IsKey(a) && IsKey(next))
				{
					// Dictionary.Add throws on a repeated key, so passing the same option twice
					// (in any letter case) fails parsing.
					result.Add(ConstructKey(a), string.Empty);
				}
				else if (IsKey(a))
				{
					result.Add(ConstructKey(a), next);
				}
			}

			return result;
		}

		/// <summary>
		/// Prepares key for dictionary collection (removes prefixes '-')
		/// </summary>
		private static string ConstructKey(string s)
		{
			// Strips every leading '-', so "--Verbose" and "verbose" both become the key
			// "verbose"; Has and Get rely on this to accept either form.
			return s.TrimStart('-').ToLowerInvariant().Trim();
		}

		/// <summary>
		/// Determines string as key (starts with '--')
		/// </summary>
		private static bool IsKey(string s)
		{
			if (string.IsNullOrWhiteSpace(s))
			{
				return false;
			}

			return s.StartsWith("--");
		}

		/// <summary>
		/// Static method for parsing command-line arguments
		/// </summary>
		/// <param name="args"><i>args</i> param of executing method Main(string[] args) </param>
		/// <returns>Args</returns>
		public static Args Parse(string[] args)
		{
			return new Args(args);
		}

		/// <summary>
		/// Returns true if one of the keys is exist
		/// </summary>
		/// <param name="keys">Argument key collection</param>
		public bool Has(params string[] keys)
		{
			foreach (var item in keys)
			{
				var key = ConstructKey(item);
				if (_dict.ContainsKey(key))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Return the value of the specified key (or default value)
		/// </summary>
		/// <param name="key">Key to find</param>
		/// <param name="def">Default value</param>
		public string Get(string key, string def = null)
		{
			var k = ConstructKey(key);
			if (_dict.ContainsKey(k))
			{
				return _dict[k];
			}

			return def;
		}
		#endregion
	}
}
