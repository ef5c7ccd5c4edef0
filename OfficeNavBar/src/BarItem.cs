using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace OfficeNavBar
{
	public class NavBarItem
	{
		private string _text;
		private Image _img;
		private Color _borderColor;
		
		private bool _mouseOn=false;
		private bool _mouseDown=false;
		
		public NavBarItem(string text)
		{
			_text=text;
		}
		#region 内部属性
		internal bool MouseOn
		{
			get { return _mouseOn;}
			set { _mouseOn=value;}
		}
		
		internal bool MouseDown
		{
			get { return _mouseDown; }
			set { _mouseDown=value; }
		}
		#endregion
		
		#region 外部属性
		public string Text
		{
			get { return _text; }
			set { _text=value; }
		}
		
		public Image ItemImage
		{
			get { return _img; }
			set {_img=value;}
		}
		public Color BorderColor
		{
			get { return _borderColor; }
			set {_borderColor=value;}
		}
		#endregion
		
		/// <summary>
		/// Returns the caption, so list controls show the caption text.
		/// </summary>
		public override string ToString()
		{
			return _text;
		}
	}
	
	#region 数组类

	public class NavBarCollection : ICollection
	{
		private const int _MinimumGrow = 1;
		private NavBarItem[] _array;
		private int _size;
		
		
		public NavBarCollection() 
		{
			_size=0;
		}
		public NavBarItem this[int index] 
		{
			get 
			{
				if (_array!=null)
					return _array[index];
				else
					return null;
			}
			set 
			{
				if (_array!=null)
					_array[index]=value;
				else
				{
					// Only fills slot 0 when there is no array yet; Count stays as it was.
					NavBarItem []a=new NavBarItem[1];
					a[0]=value;
					_array=a;
				}
			}
		}
		
		#region ICollection 成员

		public virtual void CopyTo(Array array, int index)
		{
			// Always throws; callers cannot copy this collection into an array.
			throw new Exception("This method is not supported.");
		}

		public virtual int Count
		{
			get 
			{
				return _size;
			}
		}


		public virtual object SyncRoot
		{
			get
			{
				// The collection itself is the lock object.
				return this;
			}
		}


		public virtual bool IsSynchronized
		{
			get 
			{
				return false;
			}
		}

		#endregion

		#region IEnumerable 成员

		public virtual IEnumerator GetEnumerator()
		{
			return new NavBarItemEnumerator(this);
		}

		#endregion

		#region 自定义

		public virtual void Add(NavBarItem item)
		{	
			// Each call allocates a new array one slot longer and copies every entry, so adding n
			// items one by one copies about n²/2 references; Count then equals the array length.
			NavBarItem []a=new NavBarItem[_size+1];
			if (_array!=null)
				Array.Copy(_array,0,a,0,_size);
			a[_size]=item;
			_array=a;
			_size=_array.Length;
		}
		public virtual void AddRange(NavBarItem[] items)
		{
			// A null items throws on items.Length before anything changes.
			NavBarItem []a=new NavBarItem[_size+items.Length];
			if (_array!=null)
			{
				Array.Copy(_array,0,a,0,_size);
				Array.Copy(items,0,a,_size,items.Length);
			}
			else
				a=items;
			_array=a;
			_size=_array.Length;
		}
		public virtual void AddNavBarItem(string text)
		{
			NavBarItem nb = new NavBarItem(text);
			if (_array==null)
			{
				_array=new NavBarItem[1];
				_array[0]=nb;
				_size++;
			}
            else 
			{
				if (_size == _array.Length)
				{
					// Grows by _MinimumGrow (one) slot, e.g. a full array of 3 becomes 4 before
					// the new item goes in at index 3.
					int newSize = _array.Length + _MinimumGrow;
					SetCapacity(newSize);
				} 
				_array[_size] = nb;
				_size++;
			} 
		}
		public void Clear()
		{
			// The array keeps its length; slots are set to null and only Count is reset to 0.
			if (_array!=null)
				Array.Clear(_array,0,_array.Length);
			_size=0;
		}
		public ArrayList GetNavBarItem(string text)
		{
			if (_size==0)
				throw new InvalidOperationException("Collection is empty。");
			ArrayList als=new ArrayList();
			// Walks the whole array, not just the first Count slots, so null slots are skipped.
			// Matching uses case-sensitive string equality, and every match is returned; no match
			// gives an empty list.
			foreach(NavBarItem nb in _array)
			{
				if (nb!=null && text==nb.Text)
					als.Add(nb);
			}
			return als;
		}
		public void SetName(NavBarItem e,string text)
		{
			e.Text=text;
		}

		private void SetCapacity(int capacity)
		{
			NavBarItem []a=new NavBarItem[capacity];
			if (_size>0)
				Array.Copy(_array,0,a,0,_size);
			_array=a;
		}

		// Used by NavBarItemEnumerator.
		internal object GetElement(int i)
		{
			// The index wraps around the array length, e.g. with 3 slots, i = 4 reads slot 1.
			return _array[i % _array.Length];
		}
			// Implements an enumerator for a NavBarCollection
		private class NavBarItemEnumerator : IEnumerator 
		{
			private NavBarCollection _ec;
			private int            _index;
			private object       currentElement;

			internal NavBarItemEnumerator(NavBarCollection ec) 
			{
				_ec = ec;
				_index = 0;

				// Don't set currentElement until first MoveNext call.
				currentElement = _ec._array;

				// Empty arrays are indicated with -1 as Reset's value.
				if (_ec._size == 0)
					_index = -1;
			}

			public virtual bool MoveNext() 
			{
				if (_index < 0) 
				{
					// We reached the end of the enumeration.
					currentElement = _ec._array;
					return false;
				}

				// Set up the new element
				currentElement = _ec.GetElement(_index);

				// Increment the index
				_index++;

				// If we reached the end, move to -1 to indicate we're done.
				if (_index == _ec._size)
					_index = -1;

				return true;
			}

            public virtual void Reset()
			{
				// Empty arrays are indicated with -1 as Reset's value.
				if (_ec._size == 0)
					_index = -1;
				else
					_index = 0;

				// Move to a version where currentElement isn't valid.
				currentElement = _ec._array;
			}

			public virtual object Current
			{
				get
				{
					// This check is necessary so we throw exceptions when someone
					//  calls Current w/o calling MoveNext, or when Current is
					//  called but MoveNext returned false (we've walked off the end
					//  of the array).
					if (currentElement == _ec._array) 
					{
						if (_index == 0)
							throw new InvalidOperationException("Invalid operation.");
						else
							throw new InvalidOperationException("Invalid operation.");
					}

					return currentElement;
				}
			}
		}
		#endregion
	}
	#endregion
	
	#region 委托
	/// <summary>
	/// 单击委托。
	/// </summary>
	public delegate void NavBarClickEventCallBack(Object sender, EventArgs e);
	#endregion
	
	#region Enum
	/// <summary>
	/// Bar的风格。
	/// </summary>
	public enum BarItemsStyle
	{
		/// <summary>
		/// Office颜色风格。
		/// </summary>
		Silver,
		/// <summary>
		/// Blue颜色风格。
		/// </summary>
		Blue
	}

	/// <summary>
	/// Bar项从哪一方开始绘画。
	/// </summary>
	public enum BarItemStartFrom
	{
		/// <summary>
		/// 从上方开始。
		/// </summary>
		FromTop,
		/// <summary>
		/// 从下方开始。
		/// </summary>
		FromBottom
	}
	#endregion
}
