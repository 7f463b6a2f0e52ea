/// <summary>The [AjaxMethod]s that several page scripts share to fill their lists (DESIGN.md).
/// finereceipt registers it; its scripts call none of them yet.</summary>
public class AjaxGeneral
{
}
