// Stand-in for the maker's split-test framework: the program adds a test rolled to one group; nothing added means not added.
using System;
using System.Collections.Concurrent;

namespace SplitTesting {
	/// <summary>Marker of a split test; each test class has a nested enum Groups.</summary>
	public interface ISplitTest { }

	public static class SplitTests {
		private static readonly ConcurrentDictionary<Type, Tuple<ISplitTest, Enum>> Added = new ConcurrentDictionary<Type, Tuple<ISplitTest, Enum>>();

		/// <summary>Adds test T rolled to group, replacing an earlier add of T.</summary>
		public static void Add<T>(Enum group) where T : ISplitTest, new() {
			Added[typeof(T)] = Tuple.Create((ISplitTest)new T(), group);
		}

		/// <summary>The added test object, or a fresh one that was not added.</summary>
		public static T Get<T>() where T : ISplitTest, new() {
			return Added.TryGetValue(typeof(T), out var entry) ? (T)entry.Item1 : new T();
		}

		public static bool WasAdded<T>() where T : ISplitTest {
			return Added.ContainsKey(typeof(T));
		}

		/// <summary>Forgets every added test.</summary>
		public static void Clear() {
			Added.Clear();
		}

		internal static bool IsRolledWith(ISplitTest test, Enum group) {
			return test != null && Added.TryGetValue(test.GetType(), out var entry) && Equals(entry.Item2, group);
		}
	}

	public static class SplitTestExtensions {
		/// <summary>True only when this test was added and rolled to group.</summary>
		public static bool AddedAndRolledWith(this ISplitTest test, Enum group) {
			return SplitTests.IsRolledWith(test, group);
		}
	}
}
