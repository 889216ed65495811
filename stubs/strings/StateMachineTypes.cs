// Stand-in for the base types of the obfuscator's leftover iterator classes in LicenseMax's
// StateMachines.cs (the runtime part that shipped with the hidden-string tables). The classes
// there use none of their members, so these are empty.
internal abstract class StateBase<T>
{
}

internal interface IStateMachine
{
}

internal interface IStepper<T>
{
}

internal interface IResultSource
{
}

internal interface IResettable
{
}
