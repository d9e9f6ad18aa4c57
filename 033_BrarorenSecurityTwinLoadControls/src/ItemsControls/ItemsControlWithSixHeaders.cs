namespace Braroren.Security.TwinLoad.Controls.ItemsControls
{
    /// <summary>
    /// Items control whose rows are laid out in six columns under six headers. No behavior resizes its sixth
    /// column, so it adds no member to the five-header control.
    /// </summary>
    public class ItemsControlWithSixHeaders : ItemsControlWithFiveHeaders
    {
    }
}
