namespace DuoStationRepo.Models;

/// <summary>
/// Second level, found by its level-one Code in Category1 plus its own Code.
/// </summary>
public class CategoriesLevel2
{
    public int Id { get; set; }
    public byte? Category1 { get; set; }
    public byte? Code { get; set; }
    public string? Name { get; set; }
}
