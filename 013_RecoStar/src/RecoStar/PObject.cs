/*
 * Base wrapper around a single native object pointer; a zero pointer means no native object is
 * attached. Static dictionaries filled once by AllocateConstructorInfos map class-name keys to
 * constructors and prototype instances. Parent links let Path, BuildPath and GetProjectDirectory
 * walk up the tree. Both Dispose paths end in MyDispose; explicit disposal also suppresses
 * finalization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
namespace RecoStar
{
	public partial class PObject : IDisposable
	{
		internal bool m_NeedsDispose;

		private int m_MemoryPressure;

		private ClassInfo m_pClassInfo;

		internal PFolder m_Parent;

		/// <summary>
		/// Parameterless constructors keyed by class name. Keys come from exported type names, such
		/// as "Folder" for PFolder, or from the fixed aliases.
		/// </summary>
		internal static Dictionary<string, ConstructorInfo> m_ConstructorInfos;

		/// <summary>
		/// Prototype instances, already disposed, keyed the same way. Only types that qualify in
		/// AllocateConstructorInfos get an entry.
		/// </summary>
		internal static Dictionary<string, PObject> m_FactoriesByStdApiClassName;

		internal unsafe stdapi.IObject* m_Pointer;

		internal virtual PObject CloneWrapper()
		{
			return new PObject();
		}

		internal unsafe PObject()
		{
			this.m_Pointer = (stdapi.IObject*)((void*)IntPtr.Zero);
		}

		[Browsable(false)]
		public string Path
		{
			get
			{
				StringBuilder stringBuilder = new StringBuilder();
				this.BuildPath(stringBuilder);
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Appends the ancestors first, so a child "Operator" under root "Project" yields
		/// "Project/Operator". Recursion stops at the first null Parent.
		/// </summary>
		public void BuildPath(StringBuilder stringBuilder)
		{
			if (this.Parent != null)
			{
				this.Parent.BuildPath(stringBuilder);
				stringBuilder.Append("/");
			}
			stringBuilder.Append(this.Name);
		}

		/// <summary>
		/// Returns the raw native pointer; IntPtr.Zero when none is attached.
		/// </summary>
		public unsafe IntPtr Get()
		{
			return new IntPtr((void*)this.m_Pointer);
		}

		[IndexerName("Member")]
		public virtual PObject this[int index]
		{
			get
			{
				return null;
			}
		}

		[IndexerName("Member")]
		public virtual PObject this[string memberName]
		{
			get
			{
				return null;
			}
		}

		private void FinalizeInstance()
		{
			this.MyDispose(false);
		}

		internal virtual void CleanUp()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe bool Set(PObject pObject)
		{
			this.Set(pObject.m_Pointer);
			return true;
		}

		internal virtual int GetMemoryPressure()
		{
			return 0;
		}

		[Category("PObject")]
		[Browsable(false)]
		[TypeConverter(typeof(PObjectToStringConverter))]
		public virtual PFolder Parent
		{
			get
			{
				return this.m_Parent;
			}
		}

		/// <summary>
		/// Climbs Parent links to the first object whose class tests as "RootElement" and returns
		/// its Directory. If none is found before the chain ends, the result is null. The cast
		/// throws if such an object is not a PRootElement.
		/// </summary>
		internal static string GetProjectDirectory(PObject start)
		{
			if (!start.TestClass("RootElement"))
			{
				PFolder parent = start.Parent;
				while (parent != null && !parent.TestClass("RootElement"))
				{
					parent = parent.Parent;
				}
				if (parent == null)
				{
					return null;
				}
				start = parent;
			}
			return ((PRootElement)start).Directory;
		}

		internal void SetParent(PFolder Parent)
		{
			this.m_Parent = Parent;
		}

		/// <summary>
		/// Runs only while m_ConstructorInfos is null. Dictionary.Add throws ArgumentException if a
		/// derived key equals another key or an alias. That throw happens outside the try block, so
		/// it stops the whole setup.
		/// </summary>
		internal static void AllocateConstructorInfos()
		{
			bool nonPublicExpected = true;
			Dictionary<string, string> dictionary;
			int index;
			PObject pObject = null;
			if (PObject.m_ConstructorInfos == null)
			{
				dictionary = new Dictionary<string, string>();
				Assembly assembly = Assembly.GetAssembly(typeof(PObject));
				Type[] exportedTypes = assembly.GetExportedTypes();
				char[] lowerCaseLetters = "abcdefghijklmnopqrstuvwxyz".ToCharArray();
				int i = 0;
				if (0 < exportedTypes.GetLength(0))
				{
					do
					{
						Type type = exportedTypes[i];
						if (type.IsSubclassOf(typeof(PObject)))
						{
							string name = type.Name;
							string text = name;
							// Only a leading "P" followed by a non-lowercase letter is stripped.
							// "PFolder" becomes "Folder", while a name whose second letter is
							// lowercase keeps its "P".
							if (name.StartsWith("P", StringComparison.Ordinal))
							{
								if (name.Substring(1, 1).IndexOfAny(lowerCaseLetters) >= 0)
								{
									text = name;
								}
								else
								{
									text = name.Substring(1);
								}
							}
							dictionary.Add(text, type.ToString());
						}
						i++;
					}
					while (i < exportedTypes.GetLength(0));
				}
				// PObject is not a subclass of itself, so its key "Object" is added here. Aliases
				// such as "_FileListItem" map to the same type name as the derived key
				// "FileListItem", so both keys get entries.
				dictionary.Add("Object", "RecoStar.PObject");
				dictionary.Add("_Blob", "RecoStar.PTagWorkItem");
				dictionary.Add("_Collection", "RecoStar.PCollection");
				dictionary.Add("_Project", "RecoStar.PProject");
				dictionary.Add("BinaryImageWorkItem", "RecoStar.PImageWorkItem");
				dictionary.Add("_FileList", "RecoStar.PFileList");
				dictionary.Add("_FileListItem", "RecoStar.PFileListItem");
				dictionary.Add("_Flags", "RecoStar.Parameter.PFlags");
				Type[] types = new Type[0];
				BindingFlags bindingAttr = BindingFlags.Instance | BindingFlags.NonPublic;
				BindingFlags bindingAttr2 = BindingFlags.Instance | BindingFlags.Public;
				PObject.m_ConstructorInfos = new Dictionary<string, ConstructorInfo>();
				PObject.m_FactoriesByStdApiClassName = new Dictionary<string, PObject>();
				ICollection keys = dictionary.Keys;
				string[] array = new string[keys.Count];
				keys.CopyTo(array, 0);
				index = 0;
				while (index < keys.Count)
				{
					string text2 = dictionary[array[index]];
					Type type2 = assembly.GetType(text2);
					// Non-public parameterless constructors are preferred; the public one is the
					// fallback and marks the entry as not getting a factory, except for PFileList.
					ConstructorInfo constructor = type2.GetConstructor(bindingAttr, null, CallingConventions.Standard, types, null);
					bool flag = true;
					if (constructor == null)
					{
						constructor = type2.GetConstructor(bindingAttr2, null, CallingConventions.Standard, types, null);
						flag = false;
					}
					// The constructor is stored before the prototype is built. If the prototype
					// throws ArgumentException, for example when PFileList cannot create its
					// native object, the key keeps its constructor but gets no factory.
					if (constructor != null && !PObject.m_ConstructorInfos.ContainsKey(text2))
					{
						try
						{
							PObject.m_ConstructorInfos[array[index]] = constructor;
							pObject = null;
							// Only classes with a non-public parameterless constructor, and PFileList,
							// get a prototype instance, which is disposed at once and kept only as a
							// factory.
							if (flag == nonPublicExpected || type2 == typeof(PFileList))
							{
								pObject = (PObject)constructor.Invoke(null);
								if (pObject != null)
								{
									((IDisposable)pObject).Dispose();
								}
								PObject.m_FactoriesByStdApiClassName.Add(array[index], pObject);
							}
						}
						catch (ArgumentException)
						{
						}
					}
					index++;
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Explicit disposal calls MyDispose(true). The finalizer path goes through
			// FinalizeInstance, which calls MyDispose(false).
			if (disposing)
			{
				this.MyDispose(true);
				GC.SuppressFinalize(this);
				return;
			}
			this.FinalizeInstance();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
