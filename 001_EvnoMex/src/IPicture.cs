/*
 * Picture record with string-keyed float scores, level, animal list, filename and slot, plus
 * queries for average percent and total score.
 */
using PBConfig;
using System.Collections.Generic;

public interface IPicture
{
	IDictionary<string, float> Score { get; set; } 
	string Level { get; set; }
	IList<string> Animals { get; set; } 
	string Filename { get; set; }
	
    string MainAnimal { get; }

	int Slot { get; set; }

	float GetAveragePctScore();

	int GetTotalPictureScore();

	string ThumbnailFilename { get; }
}
