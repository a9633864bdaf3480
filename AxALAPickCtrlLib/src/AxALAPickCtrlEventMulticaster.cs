using System.Windows.Forms;
using System.Runtime.InteropServices;
using AxHost = System.Windows.Forms.AxHost;

namespace AxALAPickCtrlLib
{
	/// <summary> 
	/// This class contains an event multicaster for each event defined in _DALAPickCtrlEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxALAPickCtrlEventMulticaster : ALAPickCtrlLib._DALAPickCtrlEvents
	{        
		/// <summary>
		/// Every event is forwarded only to this one control.
		/// </summary>
		private AxALAPickCtrl parent;
                  
		/// <summary> 
		/// Constructor
		/// </summary>
		public AxALAPickCtrlEventMulticaster(AxALAPickCtrl parent)
		{
			// The parent is stored without a null check, so a null parent makes the first incoming
			// event throw NullReferenceException.
			this.parent = parent;
		}
	    
		/// <summary> 
		/// Event multicaster for the EnumALAChars event.
		/// </summary>
		public virtual void EnumALAChars(string charNameEntry)
		{   
			_DALAPickCtrlEvents_EnumALACharsEvent e = new _DALAPickCtrlEvents_EnumALACharsEvent(charNameEntry);
			// The control, not this sink, is passed as sender, so form handlers see the same
			// object they subscribed to.
			parent.RaiseOnEnumALAChars(parent, e);
		}
	    
		/// <summary> 
		/// Event multicaster for the EnumLanguageTypes event.
		/// </summary>
		public virtual void EnumLanguageTypes(string sLang)
		{   
			_DALAPickCtrlEvents_EnumLanguageTypesEvent e = new _DALAPickCtrlEvents_EnumLanguageTypesEvent(sLang);
			parent.RaiseOnEnumLanguageTypes(parent, e);
		}
	    
		/// <summary> 
		/// Event multicaster for the SelectionChanged event.
		/// </summary>
		public virtual void SelectionChanged(int nIndex)
		{   
			_DALAPickCtrlEvents_SelectionChangedEvent e = new _DALAPickCtrlEvents_SelectionChangedEvent(nIndex);
			parent.RaiseOnSelectionChanged(parent, e);
		}
	    
		/// <summary> 
		/// Event multicaster for the SelectionMade event.
		/// </summary>
		public virtual void SelectionMade(int lSelectedIndex)
		{   
			_DALAPickCtrlEvents_SelectionMadeEvent e = new _DALAPickCtrlEvents_SelectionMadeEvent(lSelectedIndex);
			parent.RaiseOnSelectionMade(parent, e);
		}
	    
		/// <summary> 
		/// Event multicaster for the ControlReady event.
		/// </summary>
		public virtual void ControlReady(int lCtrlReady)
		{   
			// The ready value is passed through unchanged and is not interpreted here.
			_DALAPickCtrlEvents_ControlReadyEvent e = new _DALAPickCtrlEvents_ControlReadyEvent(lCtrlReady);
			parent.RaiseOnControlReady(parent, e);
		}
	    
	}
	
}
