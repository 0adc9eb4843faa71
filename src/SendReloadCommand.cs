/*
 * An empty ViewModelCommand subtype; only its type distinguishes it from other commands.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace Draterex
{
    public class SendReloadCommand : ViewModelCommand
    {
    }
}
