/*
 * Command carrying one ChaseTargetViewModel reference in Argument, which stays null unless the
 * sender assigns it.
 */
using UnityEngine;

namespace Draterex {
public class SetTargetCommand : uFrame.MVVM.ViewModelCommand {
	
	ChaseTargetViewModel _Argument;

    public ChaseTargetViewModel Argument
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
