/// <summary>
/// Lookup of how many pictures are stored for an animal, by its uid.
/// </summary>
public interface IAnimalVault {
	int NumberOfPicturesOfAnimal(string animalUid);
}
