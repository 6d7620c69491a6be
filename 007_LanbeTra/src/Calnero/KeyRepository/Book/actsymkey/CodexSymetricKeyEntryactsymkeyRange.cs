/*
 * Builds an in-memory table of 128 symmetric-key entries each time the class is instantiated and
 * exposes it through one list property. The constructor is the only code path: it allocates a new
 * list, then appends the entries one at a time in a fixed order. Each entry gets an Algorithm
 * value of 0, a FootPrint string in GUID layout, its own 16-byte SecretKey array and a null IV.
 * Instances share no state, because every construction creates a new list and new entry objects.
 * Nothing in the class reads, searches or validates the list after filling it.
 */
using System.Collections.Generic;
using Codex.Internal.CodeGeneration.Base;

namespace Calnero.KeyRepository.Book.actsymkey
{
	/// <summary>
	/// Holds one ordered list of key entries, filled by the parameterless constructor. There is no
	/// other constructor, so every instance starts with the same 128 entries in the same order.
	/// Building an instance costs 128 object allocations plus 128 byte arrays, so code that needs
	/// the table repeatedly may prefer to keep one instance rather than construct a new one each
	/// time.
	/// </summary>
	public class CodexSymetricKeyEntryactsymkeyRange
	{
		
		/// <summary>
		/// The only member that carries data. Because it is a List, callers get positional access,
		/// with the constructor's order fixing each index, and they can also add, remove or reorder
		/// entries after construction. Any such change affects only this instance's list, since
		/// each instance builds its own. A lookup by FootPrint has to walk the entries, because
		/// List keeps no index by that value.
		/// </summary>
		public List<CodexSymetricKeyEntry> KeyList
		{
			// The getter returns the live list itself, so changes a caller makes to the returned
			// list are visible to every later reader of this property on the same instance.
			get;
			// The setter is public, so any caller can replace the whole list, including with null.
			// After a replacement the constructor's 128 entries are no longer reachable through
			// this instance, and a null assignment makes later Add or Count calls on KeyList throw
			// NullReferenceException.
			set;
		}
		/// <summary>
		/// Fills KeyList in declaration order. Entry n sits at index n, counting from 0 at the
		/// first Add call. The constructor takes no input and has no branches, so it cannot fail
		/// except by running out of memory. It also does not check FootPrint values for duplicates,
		/// because List.Add accepts any value, including a repeated one.
		/// </summary>
		public CodexSymetricKeyEntryactsymkeyRange()
		{
			// The list must exist before the Add calls below. An auto-property of reference type
			// starts as null, so calling Add first would throw NullReferenceException. The list
			// starts with default capacity and grows as entries are appended. For 128 items it is
			// internally resized several times, which is harmless but means the backing array may
			// end up larger than the count.
			KeyList = new List<CodexSymetricKeyEntry>();
			// First entry, index 0. The object initializer runs after the entry's parameterless
			// constructor, so these four assignments overwrite whatever that constructor set. Each
			// `new byte[16]` allocates a separate array, so writing into one entry's SecretKey
			// does not change any other entry. IV is set explicitly to null on every entry in this
			// table, so code that reads IV from these entries must handle a null reference.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "4d40a023-7e98-4f5a-88e0-3a4b4ecbb59e", SecretKey = new byte[16], IV = null });
			// Index 1. Every entry follows the same pattern as index 0 and differs only in its
			// FootPrint string.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "4e34af3e-1c4e-419b-b81b-b7631ea44338", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "3cb0a26a-e747-4b26-b241-46089c44fc61", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "d924e6fb-5cfa-4b51-9502-d280645d5d16", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "cdb53f4f-ed76-49cc-be7e-fc2d2d3d4422", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "a0a92ecb-6037-4040-98ee-9039064cd5a0", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "58b2db8b-2632-4f7b-95fd-2863c457ea72", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "f4a60557-8804-445f-a084-a0a73c2a6e48", SecretKey = new byte[16], IV = null });
			// Index 8. The position equals the number of Add calls made before this one, which is
			// eight.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "e6f37fb5-82ef-412a-99d2-850084416831", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "aa476928-50df-4de2-a2e6-27e4a113ebc1", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "bf1e0156-ae22-48da-9023-05f746bb00b2", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "c6871590-d085-473e-8cc2-b870bf92586a", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "14685b16-b78a-455d-aacb-8c993554a9aa", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "990eec62-01c8-4429-b310-7129b036e4d6", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "da0fd703-5d38-46e2-8499-6cf32b985b14", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "16c0d26f-6e63-4999-b73d-99a26e56d4e2", SecretKey = new byte[16], IV = null });
			// Index 16. Entries are appended, never inserted, so indices rise by one per call with
			// no gaps.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "8928b7e6-6758-42a1-8c18-416bea1c5328", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "679273d2-ee41-495c-9d37-56101eebd5ab", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "9027da2e-f99d-48eb-9c19-ac2ec9e3a068", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "f32fc973-4e06-4234-aa8d-922549ef71b7", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "3db10cd4-1697-4df4-8cf8-20dc63c4471e", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "e22a5b2d-2504-4cef-ac6f-93cfd46d3801", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "25b0c7f0-8392-45ae-b100-f1442cddf4be", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "b2c6e6e1-4dcf-4f0f-b235-71cca97fe9fd", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "3fc0d9cc-db83-4fdc-afca-7c4b92d2bba0", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "6a4e218b-d79c-414b-8ebf-4c2c4c2ccb48", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "c40c532a-fb7f-4050-ae98-a9501f9a56f3", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "fd27c079-9ca0-4757-97ea-5c7a1e765e32", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "1f5982f4-dff4-4859-b88e-f67cfa247ed6", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "6d0f5fe6-4de1-4690-a4de-de6e0fecf4ec", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "119c4548-053c-4e26-acd3-290d8d75ec59", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "0d39fcb2-87e0-4cb6-ad90-6bb0d0361b86", SecretKey = new byte[16], IV = null });
			// Index 32, a quarter of the way through the 128 entries.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ba954aaa-7d30-4a1b-b5ea-7e573807ed1f", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "e4887121-7a90-46c3-a65f-9efc166697ea", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "bd894b6f-a0c0-4e2e-bc8e-8d65f02997be", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "9f1d034b-1f69-42f8-8214-4c261768ada2", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "025eb255-9d57-49fc-b506-2cd81c7f9063", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "efed5f86-0566-4ead-b622-0e3602918e98", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "d2592ef6-e6d5-4b78-bb18-845ac442ac47", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "b3272111-f164-4762-9e81-240c42fa8ba2", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "8d148491-b915-42a8-bb27-84d1f48aee3f", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "07c0bdcd-ec39-4009-81e8-cebcb5ef9b67", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "08a5f559-667d-401a-b1ab-9d4f09193208", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "d5777e36-d262-4ab0-883f-b87bd22beb09", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "7c3cc67f-8564-4a2c-9060-6eee0b2f648a", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "efb5143e-fc93-400e-ab8f-2948958d2d14", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "cd83d62b-b68b-492c-b639-6b8261e59345", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "0dab8385-6366-48b1-a688-cab40cb90372", SecretKey = new byte[16], IV = null });
			// Index 48. Every entry again gets a fresh 16-byte SecretKey array and a null IV.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "fe8063e1-11f6-4fec-aa39-a227442fbad4", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "3573a708-6d5d-42c9-8d0e-509f778f3470", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "d0465af7-d125-4a8d-b4af-e50b4ea8df96", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "4d742e92-e0c8-4434-a15e-4b0b0d59c4af", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "de169413-1c90-4341-a7bc-fb3b7cd8143c", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "976c598e-a06c-472b-9a28-6c7dfe16305a", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "f212defc-4b26-49e0-b0c9-0ce5d2d497ad", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "b384ee07-7f01-47f2-ac65-d640cd245574", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "7f279f00-a97f-4021-894e-45d60c273511", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "46e00b7a-53e2-4d81-89c3-00a5b5031de4", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "72a4cc1f-7956-431d-b7ef-c9509dd0b0e5", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "5e2456b4-713a-4ae3-abc2-9ffd32acde6d", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "8ef9ea46-9528-4a15-bb30-bc103864fe5c", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "fe3eab6a-1fe8-4769-a2b4-6185c347bb9a", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "9f9617e3-a040-457b-908e-94121bc28c71", SecretKey = new byte[16], IV = null });
			// Index 63, the last entry of the first half of 128.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "70f30395-4181-493c-84bf-52997f20f865", SecretKey = new byte[16], IV = null });
			// Index 64, the first entry of the second half.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "c4df945f-b5b1-4390-979e-6936e0efb6c4", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "aaad3dc7-02d7-4447-9cfc-64813b5bcfb8", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ca356a38-499c-4dc8-b554-5b434dcb5b16", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "329a4789-c6b4-4d80-ad82-40ca721d4f3f", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "79fe5352-17ff-415f-8340-783a17edb0ec", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "7b7bf6d8-3e09-42d0-a8a3-02ca0b24da45", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ba43a845-8a56-431e-82b2-9bf32d22c482", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "88af451f-0b27-44a8-8000-1c0966120bc6", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ead85678-c0e8-4890-89b5-0de4db9014f4", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ec7af96c-2da2-4ff3-ad0c-1a5685def482", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "e654483d-9528-47f8-950e-2c867d5af523", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "b87f3cdd-a36f-44d1-883c-e71f3100f818", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "dc064c7e-dab0-4eab-8980-fb26629b9464", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "c5f5a750-9c06-45c1-9e27-351e18ba4ed3", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "e143628c-5623-422c-bf43-8757395e0341", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ef7394e2-f020-44a6-bab3-4812766e7b9a", SecretKey = new byte[16], IV = null });
			// Index 80. FootPrint values are plain strings, so any comparison a caller makes
			// against them follows string rules. For example, a search using a different letter
			// case would not match unless the caller chooses a case-insensitive comparison.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "4164ebaa-0c06-4d3e-9a58-9db7ac487e84", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "12d534a0-70fd-47ce-96ac-ea7c96a84adc", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "a32d172f-8286-4c5f-931a-add151a2eb5e", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "27f75b69-80bb-4c65-9d2e-313c0b0c6b73", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "9b983b0b-563f-4c59-a319-d8495899f2e8", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "555164c7-a2af-450b-8415-d290f963fb3a", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "448d0f45-f97f-4f07-84c2-64aaef46d3b0", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "903aae8d-0f50-4c23-8ffb-e3addccb0e3d", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "9d3ae6af-caa5-4db2-8d68-5465de13318d", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "4a4edd9a-63fe-4a85-8b0a-a00b49d4b13c", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "687fa213-2a11-42a1-83dc-b10fc27ceeb5", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "8c4b6fbf-6e9c-40e0-9d27-2d7af41fec55", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "a04468d3-343e-4fe3-8b73-875ab871335b", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "82f14740-23b4-4038-a7d8-026f1b371114", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "fe5f435b-4a5d-456a-9e89-472a1992c875", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "a57638d0-8b66-4915-957e-04971ebee9fc", SecretKey = new byte[16], IV = null });
			// Index 96, three quarters of the way through.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ef3ada8b-ee60-464f-819f-6754fc33d37b", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "1cdd76d3-0f38-4884-8f0d-7983aabd716a", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "2e39974a-1c8b-4bb8-8d2c-33994c257c04", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "d7d70e9f-2b22-4d68-81c9-288b8c1a23de", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "7e8e4b8e-8e59-4380-92ea-b319ae38f1cb", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "6406c717-5e38-40b6-83ca-1d5d2b8448f5", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "d8d5770a-0677-4cd8-b000-6e687d1d2ca8", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "9eaf3cee-747a-485f-8117-6b5378948797", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "bb5043cf-05de-4617-9cd0-b4e7d9735adc", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "47db9227-3c09-4ecd-8dc1-6d0be3da3963", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "617c4cd2-f752-4ca0-b1a6-18ad2d204c53", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "cdb2fcf8-5c8c-4689-a613-bbf32cd6db34", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "fe145d92-8b37-402c-8fb4-3ea38693e6a4", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "11ef7adc-889b-4c9a-8a7c-1da4edb543b1", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "d0c5bc92-8acf-46c1-b1d0-ab9420664867", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "937f75e5-0695-4728-bd7a-c26aeaef7937", SecretKey = new byte[16], IV = null });
			// Index 112. Sixteen entries remain after this one, counting it.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ea5a5d09-5103-4c99-87fe-500f78dc1272", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "065f9cdf-4657-48bd-93a2-e66f7b9d3496", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "33dea82b-f642-41ea-9be1-09aa5322637b", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "5019783a-fb19-409d-911a-755a208a02de", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "7aab77d0-ae6e-48f7-b516-47501234f83b", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "0ee75446-99e7-49dd-87ff-d5b9fffba922", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "47d3fb2d-d902-4a3a-9739-d54faed35adc", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "5b423b6b-2bc9-4741-855a-cd32fc54c29f", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "b5487b60-7bfe-4c07-bc4c-c1902978c8bc", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "e2192158-6501-49f3-9ae9-735f3f40d6ec", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "b083ccc7-7abf-416d-81d9-c412de807513", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "c5a0979e-9f43-4700-8ac2-4b91b53dc93a", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "88bf1a8e-4107-448d-ac05-30da2c447782", SecretKey = new byte[16], IV = null });
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "ee82a9bd-aa07-47f7-895c-677bfbf4b4ac", SecretKey = new byte[16], IV = null });
			// Index 126, the next-to-last entry.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "511db949-7378-4d76-836b-c0e4ca062412", SecretKey = new byte[16], IV = null });
			// Last entry, index 127. After this call KeyList.Count is 128, and the entry order is
			// exactly the order of these Add calls. Any entry added here later would take index
			// 128 and leave the earlier indices unchanged.
			KeyList.Add(new CodexSymetricKeyEntry { Algorithm = 0, FootPrint = "9f99341c-eb0e-41cf-ba8b-e261a00a6de2", SecretKey = new byte[16], IV = null });
		}
	}
}
