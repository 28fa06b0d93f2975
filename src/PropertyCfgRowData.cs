/// <summary>
/// Row type for a property table: an integer value and a description.
/// </summary>
public class PropertyCfgRowData : RowDataBase
{
	public int value;
	public string desc;

}
