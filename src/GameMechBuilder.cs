/*
 * Writes the mechanics save file with default values the first time and reads it back later.
 * BuildData has to succeed before GetData, which opens the file without creating it. Reading goes
 * through a nested binder that refuses any serialized type outside its allowed set and throws a
 * SerializationException instead.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class GameMechBuilder {

    public GameMechBuilder() {}

    public bool BuildData() {
		// An existing file is never overwritten, so stored progress survives every launch and
		// defaults are written only when the file is missing.
		if (File.Exists(GDD.DataPath + "/gmac.dat"))
			return true;

		GameMech _gameMech = new GameMech();

        try {
			_gameMech.VehicleLevel = 1;
			_gameMech.BestLode = 0;

			//---------------
			BinaryFormatter _binaryFormatter = new BinaryFormatter();
			// FileShare.None keeps other openers out while the defaults are written.
			using (FileStream _dataFile = File.Open(GDD.DataPath + "/gmac.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None)) {
				_binaryFormatter.Serialize (_dataFile, _gameMech);
			}

		} catch (Exception _e) {
			// Any failure reports false and removes a partly written file, so the next launch
			// builds it again.
			File.Delete (GDD.DataPath + "/gmac.dat");
			return false;
		}
		return true;
	}

	public GameMech GetData() {
		BinaryFormatter _binaryFormatter = new BinaryFormatter ();
		_binaryFormatter.Binder = new GameMechBinder ();
		// FileMode.Open throws if BuildData has not created the file yet.
		using (FileStream _datafile = File.Open (GDD.DataPath + "/gmac.dat", FileMode.Open, FileAccess.ReadWrite)) {
			return (GameMech)_binaryFormatter.Deserialize (_datafile);
		}
	}

	// Only lets the save file resolve to game types, simple values and generic collections.
	private sealed class GameMechBinder : SerializationBinder {
		public override Type BindToType(string assemblyName, string typeName) {
			// A name that cannot be resolved gives null here and so falls through to the
			// exception.
			Type _type = Type.GetType (typeName + ", " + assemblyName);
			if (_type != null && isAllowed (_type))
				return _type;
			throw new SerializationException ("Type not allowed in save data: " + typeName);
		}

		private static bool isAllowed(Type _type) {
			// Arrays are judged by their element type, so int[][] is checked down to int.
			if (_type.IsArray)
				return isAllowed (_type.GetElementType ());
			if (_type.Assembly == typeof(GameMech).Assembly)
				return true;
			if (_type.IsPrimitive || _type.IsEnum || _type == typeof(string) || _type == typeof(decimal) || _type == typeof(DateTime))
				return true;
			return _type.IsGenericType && _type.Namespace == "System.Collections.Generic";
		}
	}

}
