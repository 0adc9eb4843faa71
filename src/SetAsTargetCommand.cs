/*
 * Command that carries a single bool in Argument, false until the sender sets it.
 */
using UnityEngine;

namespace Draterex {
public class SetAsTargetCommand : uFrame.MVVM.ViewModelCommand {
	
	bool _Argument;

    public bool Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}
}
