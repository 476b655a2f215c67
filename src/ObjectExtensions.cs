using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DocConvert
{
	public static class ObjectExtensions
	{
		/// <summary>
		/// Null-free getter by pointer (Delegate)
		/// </summary>
		/// <param name="target">
		/// Target object. Can be NULL.
		/// </param>
		/// <param name="getter">
		/// String pointer to get values from the target object.<br/>
		/// Example: di => di.Right.Mode
		/// </param>
		/// <param name="defaultValue">
		/// Return value if the getter, or target is not receive the value.
		/// </param>
		public static TValue TryGet<TTarget, TValue>(this TTarget target, Func<TTarget, TValue> getter, TValue defaultValue = default(TValue))
		{
			if (!ReferenceEquals(target, null))
			{
				// The getter's own result is returned as-is, so a chain like x.TryGet(a).TryGet(b)
				// yields the default on the first null link.
				return getter(target);
			}
			return defaultValue;
		}

		/// <summary>
		/// Null-free processing object by pointer (Delegate)
		/// </summary>
		/// <param name="target">
		/// Target object. Can be NULL
		/// </param>
		/// <param name="action">
		/// Pointer to the delegate
		/// </param>
		public static void TryCall<TTarget>(this TTarget target, Action<TTarget> action) where TTarget : class
		{
			if (!ReferenceEquals(target, null))
			{
				action(target);
			}
		}

		/// <summary>
		/// Null-free getter by pointer (Delegate) for nullable structs
		/// </summary>
		/// <typeparam name="TTarget"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="target">Target object. Can be NULL.</param>
		/// <param name="getter">String pointer to get values from the target object.<br/> Example: di => di.Right.Mode</param>
		/// <param name="defaultValue">Return value if the getter, or target is not receive the value.</param>
		public static TValue TryGet<TTarget, TValue>(this TTarget? target, Func<TTarget, TValue> getter, TValue defaultValue = default(TValue)) where TTarget : struct
		{
			if (target != null)
			{
				return getter(target.Value);
			}
			return defaultValue;
		}

		/// <summary>
		/// Null- and exception-free dbNull-safe conversion to the T-Object
		/// </summary>
		public static T NullSafeCast<T>(this object target, T defaultValue = default(T))
		{
			// DBNull is treated like null; any other type mismatch still throws
			// InvalidCastException from the cast.
			if (ReferenceEquals(target, null) || ReferenceEquals(target, DBNull.Value))
			{
				return defaultValue;
			}
			return (T)target;
		}

		/// <summary>
		/// Provides a string representation of an object whilst 
		/// specifying the <see cref="IFormatProvider"/> implementation
		/// </summary>
		/// <typeparam name="T">Type of object to act on</typeparam>
		/// <param name="target">Object to act on</param>
		/// <param name="cultureInfo">Def or localised culture to provide</param>
		/// <returns>Invariant or localised string depending on <paramref name="cultureInfo"/></returns>
		public static string ToString<T>(this T target, CultureInfo cultureInfo)
		{
			//Null targets allowed
			return string.Format(cultureInfo, "{0}", target);
		}

		/// <summary>
		/// Provides a string representation of an object whilst 
		/// using <see cref="CultureInfo.InvariantCulture"/>
		/// </summary>
		/// <typeparam name="T">Type of object to act on</typeparam>
		/// <param name="target">Object to act on</param>
		/// <returns>Invariant string</returns>
		public static string ToInvariantCultureString<T>(this T target)
		{
			return target.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns true if <paramref name="target"/> is equal to one of the next parameters.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="target">
		/// Object that has to be checked.
		/// Can be null.
		/// </param>
		/// <param name="items">
		/// Objects to compare with target.
		/// </param>
		/// <returns>
		/// True if target is equal to one of items
		/// </returns>
		public static bool In<T>(this T target, params T[] items)
		{
			// An empty list gives false even when target is null.
			if (items.Length < 1)
			{
				return false;
			}

			foreach (var t in items)
			{
				// Reference check first covers two nulls and identical instances before Equals is
				// called.
				if (ReferenceEquals(target, t))
				{
					return true;
				}

				if (Equals(target, t))
				{
					return true;
				}
			}

			return false;
		}
		public static bool In<T>(this T target, IEnumerable<T> items)
		{
			// Unlike the params overload, a null target always gives false here, even if the list
			// contains null.
			if (ReferenceEquals(target, null))
			{
				return false;
			}

			foreach (var t in items)
			{
				if (ReferenceEquals(target, t))
				{
					return true;
				}

				if (Equals(target, t))
				{
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Returns true if <paramref name="target"/> is equal or between next parameters
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="target"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <remarks>Neither of parameter can be null</remarks>
		/// <returns>
		/// True if <paramref name="target"/> is equal or between <paramref name="start"/> and <paramref name="end"/>
		/// </returns>
		public static bool Between<T>(this T target, T start, T end) where T : IComparable
		{
			// Bounds are inclusive; a null target or bound gives false instead of throwing.
			if (ReferenceEquals(target, null) || ReferenceEquals(start, null) || ReferenceEquals(end, null))
			{
				return false;
			}

			return target.CompareTo(start) >= 0 && target.CompareTo(end) <= 0;
		}

		/// <summary>
		/// Returns the first not null parameter or <see langword="default"/> if there are no not null ones
		/// </summary>
		public static T Coalesce<T>(params T[] targets)
		{
			// Returns default(T) for an empty list, so null for reference types.
			return targets.FirstOrDefault(target => !ReferenceEquals(target, null));
		}
	}
}
