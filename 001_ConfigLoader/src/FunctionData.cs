/*
 * Describes one function by an id, a name, a FunctionTypes value, a usage number, a data flag and
 * an attached object. Identity rests only on the id and the type. Equals, GetHashCode and
 * CompareTo all ignore the name, the usage number, the flag and the object, so two records that
 * differ only in those fields match. The constructor marks a record as unset with id -1,
 * FunctionUsed -1 and FunctionTypes.UnAssigned.
 */
using System;
using ProductDataLoader;

namespace ConfigLoader{
	public class FunctionData: IComparable{

		protected int m_FunctionId;
		protected string m_FunctionName;
		protected FunctionTypes m_FxType;
		protected int m_FunctionUsed;
		protected bool m_HoldsData;
		protected object m_FxObjectData;


		#region IComparable Members

		public override bool Equals(object obj)
		{
			// A null argument, or an object of any other type, falls through and returns false.
			if (obj is FunctionData){
				FunctionData tmpData = (FunctionData)obj;
				if(this.m_FunctionId == tmpData.m_FunctionId && this.m_FxType == tmpData.m_FxType)
					return(true);
				else
					return(false);
			}
			return(false);
		}

		public override int GetHashCode()
		{
			// Built from the same fields Equals compares, so equal records give equal hash codes.
			return (m_FunctionId * 397) ^ m_FxType.GetHashCode ();
		}

		/// <summary>
		/// Returns 0 when the id and type both match, 1 for any other FunctionData, and -1 for null
		/// or for any other type, since the "is" test is false for null.
		/// </summary>
		public  int CompareTo(object obj)
		{
			if (obj is FunctionData){
				FunctionData tmpData = (FunctionData)obj;
				if(this.m_FunctionId == tmpData.m_FunctionId && this.m_FxType == tmpData.m_FxType)
					return(0);
				else
					return(1);
			}
			return(-1);
		}

		#endregion

		#region Properties

		public int FunctionId {
			get {return m_FunctionId;}
			set { m_FunctionId = value;}
		}

		public string FunctionName {
			get {return m_FunctionName;}
			set { m_FunctionName = value;}
		}
		
		public FunctionTypes FxType {
			get {return m_FxType;}
			set { m_FxType = value;}
		}
		
		public int FunctionUsed {
			get {return m_FunctionUsed;}
			set { m_FunctionUsed = value;}
		}
		
		public bool HoldsData {
			get {return m_HoldsData;}
			set { m_HoldsData = value;}
		}
		
		public object FunctionObject {
			get {return m_FxObjectData;}
			set { m_FxObjectData = value;}
		}

		#endregion

		public FunctionData(){
			m_FunctionId = -1;
			m_FunctionName =null;
			m_FxType = FunctionTypes.UnAssigned;
			m_FxObjectData =  null;
			m_FunctionUsed = -1;
			m_HoldsData = false;
		}
	}
}
