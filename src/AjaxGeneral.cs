/// <summary>The [AjaxMethod]s that several page scripts share; registered beside those pages.</summary>
public class AjaxGeneral
{
}
