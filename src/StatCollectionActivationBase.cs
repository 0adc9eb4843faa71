/*
 * Holds two plain values for switching stat collection: whether it is active, and the event name
 * it carries, each with its own get and set.
 */
using uFrame.Kernel;

namespace Draterex
{
    public class StatCollectionActivationBase
	{
		private bool _Active;
		
		private string _EventName;
		
	    public bool Active
	    {
	        get
	        {
	            return this._Active;
	        }
	        set
	        {
	            this._Active = value;
	        }
	    }
	    public string EventName
	    {
	        get
	        {
	            return this._EventName;
	        }
	        set
	        {
	            this._EventName = value;
	        }
	    }
	}
}
