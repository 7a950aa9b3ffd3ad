/*
 * Stores per-stage ownership (StageHave), clear results (StageClear), the audio volumes and Step
 * in a binary file under persistentDataPath. Awake loads the file and places one medal for each of
 * the 28 stages: gold where StageClear is exactly 1, silver for any other nonzero value. Update
 * saves whenever stageselect.Clear is set and handles number-key shortcuts that change the arrays.
 * StageData defines the file layout: a header string, length-prefixed arrays where -1 marks null,
 * and two floats.
 */
using UnityEngine;
using System.IO;

public class DataSave : MonoBehaviour {
	public int[] StageHave = new int[28];
	public float[] StageClear = new float[28];
	public int[] Step = new int[4];
	public StageSelect stageselect;
	public BGMSetting bgmsetting;
	public SESetting sesetting;
	private int i;
	public GameObject Medal;
	public GameObject Medal_Silver;
	private bool silver;

	void Awake () {
		LoadData();
		for (i = 0; i < 28; i++) {
			if (StageClear [i] == 1) {

				silver = false;
				// MedalCall and GetInstantiatePositionF read the fields i and silver, so both must
				// be set before these calls; that is why they are fields rather than locals.
				Instantiate (MedalCall (), GetInstantiatePositionF(), Quaternion.Euler (90f, 0f, 90f));
			}
			else if (StageClear [i] != 1 && StageClear [i] != 0) {
				
				silver = true;
				Instantiate (MedalCall (), GetInstantiatePositionF(), Quaternion.Euler (90f, 0f, 90f));
				
			}
		}
		
		
	}

	GameObject MedalCall () {
		GameObject _Object = null;
		if (silver) {
			_Object = Medal_Silver;
		} else {
			_Object = Medal;	
		}

		return _Object;
	}

	Vector3 GetInstantiatePositionF() {
		// Integer division runs before the float conversion, so medals form rows of 7 spaced 1.1
		// apart. For example, i 9 gives Y 1 and Z 2, which places the medal at (-27.55, 3.58,
		// 1.4).
		float Y = i/7;
		float Z = i%7;

		Vector3 _Vector;
		if (silver) {
			_Vector = new Vector3(-27.548f,4.68f-Y*1.1f,3.6f-Z*1.1f);
			// Also moves this object's own transform to the medal position.
			transform.position = _Vector;
			return _Vector;
		} else {
		    _Vector = new Vector3(-27.55f,4.68f-Y*1.1f,3.6f-Z*1.1f);
			transform.position = _Vector;
			return _Vector;
		}

	}

	void Update () {
		if (stageselect.Clear) {
			// Writes the file on every frame that Clear stays true.
			SaveData();
		}
		// Key 1 zeroes every clear result, key 2 keeps only stage 0 owned, and key 3 marks every
		// stage owned. Each one saves immediately.
		if(Input.GetKeyDown("1")) {for(int i=0; i<28; i++){
			StageClear [i] = 0;
		}
			SaveData();
		}
		if(Input.GetKeyDown("5")) {for(int i=0; i<28; i++){
			StageClear [i] = StageClear [i];
			}
			SaveData();
			StageHave[0] = 1;for(int i=1; i<28; i++){
				StageHave[i] = StageHave [i];}
			SaveData();}
		if(Input.GetKeyDown("2")) {
			StageHave[0] = 1;for(int i=1; i<28; i++){
				StageHave[i] = 0;}
			SaveData();}
		if(Input.GetKeyDown("3")) {for(int i=0; i<28; i++){
				StageHave[i] = 1;}
			SaveData();}
	}

	public void LoadData() {
		// OpenOrCreate creates an empty file on first run. Its zero length skips reading, so the
		// inspector defaults stay in place.
		FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.OpenOrCreate);
		if(file != null && file.Length > 0){
		StageData data = StageData.Read(file);
		// A null result, from a wrong header or unreadable data, leaves the current values
		// untouched. Loaded arrays take whatever length the file recorded.
		if(data != null) {
		StageHave = data.StageHave;
		StageClear = data.StageClear;
		bgmsetting.BGMvol = data.BGM;
		sesetting.SEvol = data.SE;
		Step = data.Step;
		Debug.Log (StageHave);
		Debug.Log (StageClear);}}
		file.Close();

	}

	public void SaveData() {
		// File.Create truncates any existing save before the new data is written.
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
		StageData data = new StageData();
		data.StageHave = StageHave;
		data.StageClear = StageClear;
		data.BGM = bgmsetting.BGMvol;
		data.SE = sesetting.SEvol;
		data.Step = Step;
		data.Write(file);
		file.Close();
	}
	
	[System.Serializable]
	public class StageData {
		private const string FileHeader = "StageData";
		private const int MaxEntries = 1024;

		public int[] StageHave = new int[28];
		public float[] StageClear = new float[28];
		public float BGM;
		public float SE;
		public int[] Step = new int[4];

		public void Write(Stream stream) {
			BinaryWriter writer = new BinaryWriter(stream);
			// BinaryWriter writes the string with a length prefix, which ReadString reads back for
			// the header check.
			writer.Write(FileHeader);
			WriteIntArray(writer, StageHave);
			WriteFloatArray(writer, StageClear);
			writer.Write(BGM);
			writer.Write(SE);
			WriteIntArray(writer, Step);
			// Flushes the writer into the stream before the caller closes the file.
			writer.Flush();
		}

		/// <summary>
		/// Returns null on a header mismatch or on IOException, which includes reading past the
		/// end, and on FormatException, so a corrupt or truncated file never throws to the caller.
		/// </summary>
		public static StageData Read(Stream stream) {
			try {
				BinaryReader reader = new BinaryReader(stream);
				if(reader.ReadString() != FileHeader) {
					return null;
				}
				StageData data = new StageData();
				data.StageHave = ReadIntArray(reader);
				data.StageClear = ReadFloatArray(reader);
				data.BGM = reader.ReadSingle();
				data.SE = reader.ReadSingle();
				data.Step = ReadIntArray(reader);
				return data;
			}
			catch(IOException) {
				return null;
			}
			catch(System.FormatException) {
				return null;
			}
		}

		private static void WriteIntArray(BinaryWriter writer, int[] values) {
			if(values == null) {
				// A count of -1 marks a null array, and ReadIntArray or ReadFloatArray turns it
				// back into null.
				writer.Write(-1);
				return;
			}
			writer.Write(values.Length);
			for(int n=0; n<values.Length; n++) {
				writer.Write(values[n]);
			}
		}

		private static void WriteFloatArray(BinaryWriter writer, float[] values) {
			if(values == null) {
				writer.Write(-1);
				return;
			}
			writer.Write(values.Length);
			for(int n=0; n<values.Length; n++) {
				writer.Write(values[n]);
			}
		}

		private static int ReadCount(BinaryReader reader) {
			int count = reader.ReadInt32();
			// Counts outside -1..1024 throw, so a corrupt length cannot trigger a huge allocation.
			// Read catches the IOException and returns null.
			if(count < -1 || count > MaxEntries) {
				throw new IOException("Invalid save data.");
			}
			return count;
		}

		private static int[] ReadIntArray(BinaryReader reader) {
			int count = ReadCount(reader);
			if(count < 0) {
				return null;
			}
			int[] values = new int[count];
			for(int n=0; n<count; n++) {
				values[n] = reader.ReadInt32();
			}
			return values;
		}

		private static float[] ReadFloatArray(BinaryReader reader) {
			int count = ReadCount(reader);
			if(count < 0) {
				return null;
			}
			float[] values = new float[count];
			for(int n=0; n<count; n++) {
				values[n] = reader.ReadSingle();
			}
			return values;
		}
	}
}
