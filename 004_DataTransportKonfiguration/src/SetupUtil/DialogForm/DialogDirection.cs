namespace SetupUtil.DialogForm
{
    /// <summary>The way the wizard moves into a step.</summary>
    public enum DialogDirection
    {
        Forward,
        Backward
    }
}
