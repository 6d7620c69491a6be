/*
 * Builds a fixed in-memory table of symmetric key entries in its constructor and exposes it
 * through one public list. Each new instance creates an empty list and appends 128 entries in
 * source order. Every entry gets the same Algorithm value, its own FootPrint string in GUID
 * layout, its own newly allocated 16-byte SecretKey array and a null IV. No method here reads,
 * searches or changes the entries after construction; callers reach them only through KeyList,
 * whose index order follows the order of the Add calls. The property is settable and the list is
 * handed out by reference, so any holder can replace or edit the table once the constructor
 * returns.
 */
using System.Collections.Generic;

namespace Calnero.KeyRepository.Book.white1
{
    /// <summary>
    /// This class represents the various keys Codex uses and their IV that is used to encode and decode
    /// files that is decrypted with a key
    /// </summary>
    public class CodexSymetricKeyEntryBook_White1
    {

        /// <summary>
        /// Holds the table that the constructor fills. The getter returns the list itself, not a
        /// copy, so a KeyList.Add or KeyList.RemoveAt made by one holder of this instance is seen
        /// by every other holder of the same instance. The public setter lets a caller swap in
        /// another list or null; after KeyList = null, a read such as KeyList.Count throws
        /// NullReferenceException.
        /// </summary>
        public List<Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry> KeyList { get; set; }
        /// <summary>
        /// Takes no arguments and reads no outside state, so every instance gets the same
        /// footprints in the same order. All work happens eagerly here. Each new instance allocates
        /// one list, 128 entry objects and 128 separate 16-byte arrays, 2048 bytes of SecretKey
        /// storage in all, and shares none of it with any other instance.
        /// </summary>
        public CodexSymetricKeyEntryBook_White1()
        {
            // Has to run before the first Add. Until this assignment the auto-property holds its
            // default null, and KeyList.Add on it would throw NullReferenceException. The new list
            // starts with Count 0, so the first Add below places its entry at index 0.
            KeyList = new List<Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry>();
            #region KeyGeneration
            // Becomes KeyList[0]. List<T>.Add appends at index Count and then increments Count.
            // The entry built by the n-th Add call in source order therefore sits at index n - 1
            // once the constructor returns, as long as nothing is inserted or removed later.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "6e0cb5f0-2ad8-4646-a785-589645ba29a9",
                SecretKey = new byte[16],
                IV = null,
            });
            // Becomes KeyList[1]. The object initializer runs the entry's parameterless
            // constructor first, then applies Algorithm, FootPrint, SecretKey and IV in the order
            // written. Only the fully set object is passed to Add, so the list never holds a
            // partly initialized entry.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "2b29025c-7b40-4774-bc14-98fbd3de4917",
                SecretKey = new byte[16],
                IV = null,
            });
            // Becomes KeyList[2]. Each new byte[16] expression allocates its own array, so a write
            // such as KeyList[2].SecretKey[0] = 5 changes only this entry's key bytes, and the 127
            // other entries keep their own arrays untouched. Nothing here checks the length of an
            // array assigned to SecretKey afterwards.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "3a216d17-916b-4d06-a532-21e893a199a7",
                SecretKey = new byte[16],
                IV = null,
            });
            // Becomes KeyList[3]. IV is set to null here, as in every entry of this constructor.
            // Reading IV from any entry straight after construction therefore yields null rather
            // than an array; a non-null IV appears only if some holder of the list assigns one
            // afterwards.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "d0d428d5-d951-4d80-a355-10b420af6d45",
                SecretKey = new byte[16],
                IV = null,
            });
            // Becomes KeyList[4]. Algorithm receives the literal 0 in every entry, so the entries
            // differ from each other only by FootPrint and by owning separate SecretKey arrays.
            // The literal 0 converts implicitly to numeric and enum types, so the same initializer
            // text fits either kind of property.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "0fc6e346-9af9-46a2-a75e-b89e473a4dda",
                SecretKey = new byte[16],
                IV = null,
            });
            // Becomes KeyList[5]. The trailing comma after IV = null in this and the preceding
            // entries is legal in a C# object initializer and changes nothing in the built object.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "2ad53b53-c3f0-411c-9081-f57ec4646206",
                SecretKey = new byte[16],
                IV = null,
            });
            // Becomes KeyList[6]. From here on the initializers end without a trailing comma. Both
            // spellings compile to the same four assignments, so mixing them has no effect on the
            // entries.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "76ef2404-7f84-4433-9b1c-c54f675ddec2",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[7]. FootPrint is kept as the literal string, in lowercase 8-4-4-4-12
            // hexadecimal groups of 36 characters. Nothing here parses it into a Guid or
            // normalizes its case, so any comparison made against it works on exactly these
            // characters.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "9ce1a34b-7a5f-4a35-b6a1-7ae97dcd1d4f",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[8]. List<T> accepts duplicate elements, and no step in this
            // constructor compares footprints. Adding another entry whose footprint is already
            // present would give two entries rather than replacing or rejecting the first.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "7357a7c0-86e4-4b30-9dd0-1dbaa027c08a",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "4b2422ee-aad4-4251-bfc9-788e6f88750a",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "f5792208-024e-44f6-9450-da46b68a5ea5",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[11]. Inserting a new entry above this one would move this entry to
            // index 12 and shift every later entry up by one. Appending new entries after the last
            // Add keeps all existing indices as they are.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "1646bf0b-0521-4f07-b4ba-05005f8858c7",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "f12a5277-aedb-4d43-9c60-8897e455976a",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "7ba7a595-855a-4009-bae4-e36f24ee78c8",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "4c52518a-7551-47b6-aee7-a9a6cd5a6314",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "3443f0ab-c02a-4237-828c-eb763585468c",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[16]. The list reallocates its internal array whenever Count passes
            // its capacity. That cost is paid inside this constructor, once per instance, and does
            // not affect the order or contents of the entries.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "4d82d346-57ba-4c11-852d-f2c8ada0a866",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "abff8fd3-7bd5-4f1b-b0a9-5043c3170d4c",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "44fd9e87-bdfb-4ae6-8c93-7d6e234a1d09",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "ed282af6-1a75-409f-be7e-a8e34fe29f85",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "3165c31f-05b8-4b4a-b2d7-8a20d4e7f85c",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "3282158c-b976-4047-8b54-6a1e542c5511",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "e21424c2-fa00-49f9-8d81-ff456a7ca0b5",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[23]. List<T> is not synchronized. If one instance of this class is
            // shared between threads and any of them adds, removes or replaces entries, every
            // access to KeyList needs outside locking; concurrent reads with no writer need none.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "b94fc958-9efe-4887-93f3-733f63519fa6",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "dd5d8a6e-db11-444b-9ad1-edd32efcbc4b",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "2eb6bb6b-d37f-49e3-8788-954343e0c153",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "842178b7-489a-4beb-bd81-490882442eb0",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "21efb5c4-f0cc-4ed1-9cee-1d4cf2ecb8eb",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[28]. The #region and #endregion directives around these calls only
            // group lines for editors and produce no code, so removing or moving them leaves the
            // table unchanged.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "35887f0f-3f3c-4794-8273-fc76913acc00",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "c102f32f-6ec2-46a6-bfbc-83ad29c850fd",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "62e3909c-787b-43cc-8db9-683225357d39",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "10db9fe4-d360-4a3d-8bb0-00f2bf69906f",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "36976209-41d5-4fcf-9766-44f2354339c9",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "c2aab0d1-5863-41c1-8428-50c8167c1a52",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[34]. Removing an entry through the public list lowers Count to 127
            // and moves every later entry down one index. The constructor never runs again for
            // that instance, so the removed entry is not restored.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "13fd7d8e-2074-4432-80b1-917aa0e0158b",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "bf51177f-1d28-4e77-a5fd-0af9eca30080",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "131e9748-636e-46df-acaf-cb7ba5c624ff",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "0978beee-4658-4885-b803-edc30ee2d6dc",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "7a332ec4-71d3-4d89-ba1b-460a9c81305d",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "001315c0-8c44-43b3-b2a1-7a04966243c7",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "7f5ff34d-90b9-4a81-ad41-badeb805683a",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "8d981026-6740-4a3a-8c6b-2da86f6f0c56",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "a4affc9e-b200-488f-b96c-bb0da3e4eccb",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "d9de6f83-24a1-4e69-9177-032192aaca30",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "c19dce65-519b-454c-8d4a-8fc26096dfef",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[45]. An Add or Remove on KeyList while a foreach loop is enumerating
            // it makes the enumerator throw InvalidOperationException on its next step. Changing a
            // property of an entry during the loop does not.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "8eb6630b-022e-4ca2-93af-c6e2d4e8b543",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "e3693b63-8018-42da-845b-e6caefaf49a7",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "9e5ea3b5-1cfd-4582-81ac-0b300ba2b521",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "23237f8c-6028-4f16-9190-6b0ad90eed78",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "3a1ddd57-a6fb-4a91-86b4-ddf9aef2e661",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "0477123a-3d06-415b-9a58-44ea79f22691",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "8a47432c-ef02-4620-89e4-68d0291aa8a1",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "558ea7ef-6ec3-4223-ba62-9f59bcb035a2",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "ac3f70c6-a112-47fb-aa3c-c2caa6142f8f",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "b650c5c0-668f-4424-8406-c5f1e6cd9312",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "12b766e1-9b96-417b-9c2b-951bc8701138",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[56]. A lookup by position needs an index from 0 to Count - 1, which
            // is 0 to 127 right after construction. KeyList[128] throws
            // ArgumentOutOfRangeException rather than returning null.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "76ac4ccc-26c0-40f6-a9ca-a844c09a99ee",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "e31fa308-2696-4273-8d65-5ba8a44ce8bc",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "b92762d8-441f-432b-9e42-e96f8c4dc8d4",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "8f6a1555-4633-42ab-bcd9-ff8982ee49fd",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "ee53b12d-7de4-40eb-aea1-a8c7fdc43cc5",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[61]. Entries are reachable only through KeyList. This class adds no
            // method to look up, validate or choose among them, so it never picks one entry over
            // another.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "beff5011-f513-4bd4-a4df-67552e00ce4e",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "124a0477-c2dd-4dfe-801d-148a32d788ad",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "d88ea15a-dd18-49d9-a2ca-bd39ffd41f77",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "c8c9b5f0-f09e-4e06-918d-07ab457f8ff6",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "0a852a14-b918-4852-9742-194199c320aa",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "9f20f6e2-b5b0-404f-b398-1ab333680bee",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[67]. A List<T>.Find with a predicate on FootPrint scans from index 0
            // upward and returns the first match, or the default value when none matches. With
            // duplicate footprints, the entry with the lower index would be returned.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "6cf48c60-a5bf-4718-bc87-4f243ce1d52f",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "3d012ac8-0658-4440-a148-896a9aa31e05",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "57996891-5459-49e9-85a6-b1b9ab07ce75",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "b6626237-29d9-4ec3-98b3-27e390335d87",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "36aa0bee-3123-481b-b64d-ea006b58fcb5",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "9f1e8fc4-992b-4be6-8f26-49efc37131f1",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[73]. The Add that follows starts on the same source line as this
            // entry's closing bracket, but it is a separate statement. This entry stays at index
            // 73, and the next one, whose footprint begins 33753839, becomes KeyList[74].
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "d4287bf7-4043-4cbf-b1a6-c05541aff8db",
                SecretKey = new byte[16],
                IV = null
            }); KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "33753839-9b93-4da9-8f34-b957a13822c8",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[75], coming right after the entry that shares a source line with
            // KeyList[73]. Counting Add calls by their opening lines alone would miss that entry
            // and place this one at 74, one index too low.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "15c10dcf-47b3-4d50-8de6-26a06f74b873",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "837eec38-ec7f-40ba-a753-7218a2336e37",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "770d2069-a4b5-4018-83a0-01de676e7ed0",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "c4d8b46e-063b-44f2-a172-b4b4c62c1d78",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "30d9a830-f270-4fd2-a5d7-85fb65ff5b6e",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "1c69ad42-afd9-4dee-8d55-22a9d29fb79b",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "83fd5cc5-d284-485f-af25-09e5e1172530",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "1164f774-1355-45ab-9e61-a9469194f0bd",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "8d65e66c-cc1d-4ee9-b3c5-e91db3e07668",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "8d47731f-7558-44d8-98a7-48ebf121c795",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[85]. Copying KeyList into a new List<T> does not copy the SecretKey
            // arrays. The copy still refers to the same arrays, so a byte written through either
            // list is seen through both.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "819fbe2d-197b-403e-8d4c-b9400b1b8f7a",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "a48be10f-848d-414f-8fe3-f3d1285f9988",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "42cf29e7-e51d-4632-868c-234540cc86c3",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "dddd0f07-c563-4fee-b6eb-4359d20368c2",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "f404cc42-9545-4793-ba53-85a78ebe2eab",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "1f4ef9a7-a6ad-4040-ab24-dd4545ed3521",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[91]. A 16-byte SecretKey holds 128 bits per entry. Because the
            // length is never checked here, code that expects another length meets the mismatch
            // only when it reads the array.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "e5e1647b-b209-4f8a-ae6a-f78624c51048",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "7b090f13-a99f-4e87-a6e7-30ed1530d99c",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "5069491d-1597-4683-97f2-807b217549d2",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "0c1be95a-3425-4045-b1f6-9aa81d456d70",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "a9a7512f-e072-4f20-9e10-349843e06649",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "b0eebe76-8a2c-4fa0-a466-30122c77851d",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "2b623e16-77a9-4993-9510-dbfb82e1121c",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[98]. Assigning another array to this entry's IV or SecretKey after
            // construction affects only this instance's table. A fresh instance of the book starts
            // again with a null IV and a newly allocated 16-byte array at this position.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "13f71229-e512-45d2-b8aa-92bc6205be61",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "cba05edd-eb68-46d2-b318-616ff6b92658",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "fe4b1156-2153-4cf1-82ac-374d84fdb6b5",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "5a4b6306-b420-4f93-8f0e-287b298a6a05",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "e75c44b7-7300-4244-ab50-a75b277bf9b4",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "a96eac9b-e419-458b-9b7f-6e196288a387",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "e3c016ed-10f6-4076-beed-196670b669cf",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "ccea8f67-54aa-4ae7-947e-da3e88ba1ebb",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "f7c0fc93-94b2-4d44-8671-03fc970e0ebf",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "80ab2f2d-da2c-483b-84b7-e16e78a1cc24",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[108]. As with KeyList[73], the next Add begins on this entry's
            // closing line. It adds the entry whose footprint begins a919c05a at KeyList[109], so
            // no entry is lost or merged there.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "a31d8079-7076-4f64-a5b5-b752ecdaf120",
                SecretKey = new byte[16],
                IV = null
            }); KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "a919c05a-9235-49ba-b21a-a6ae2fecfb86",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[110]. Counting both shared-line Add calls, the entries from here to
            // the end take indices 110 through 127, which is 18 entries.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "089b173b-3b97-43de-8daa-2dc7dc061b2c",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "ecece5d8-623e-4136-93fe-15da10e605ce",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "e079d22b-5a4f-43ff-9062-b35218439cde",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "86fa691a-ba95-4c67-8e2a-ec4330fabd29",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "ec0f7e87-357b-4aca-b59c-5311a4c7a4df",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "d653ed33-38af-4bdf-8f67-fc18b2ec8c9c",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "83649c1f-d4f6-4d08-b829-02f05848dd0f",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "3b38aa3f-9515-4721-89ca-6d6ca7c20f17",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "9d0690fa-3bab-46e7-a131-e5a36226b9cc",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[119]. Every entry in this constructor spells out the fully qualified
            // type name because the file imports only System.Collections.Generic. Shortening the
            // name would need a using directive for that namespace, or an alias.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "081c4578-e4fa-4145-80aa-70ded51f2967",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "95eeb054-a248-485d-9964-bc0d5f18a190",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "0755bac2-6390-40e4-b293-72674831c966",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "701c31b8-5ef0-4c10-b0c0-37027abd9313",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "20c15d2d-e76c-4bfa-b86b-226c83a906ed",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "b86e5040-dcff-4124-aafa-b0cc45712ab7",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "8b0c1784-aa25-4042-a197-f11550d4489c",
                SecretKey = new byte[16],
                IV = null
            });
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "660f1141-e680-4dd7-8372-ef1999995393",
                SecretKey = new byte[16],
                IV = null
            });
            // Becomes KeyList[127], the last element. Once this Add returns the constructor ends,
            // KeyList.Count is 128, and KeyList[KeyList.Count - 1] refers to this entry until
            // something appends to or removes from the list.
            KeyList.Add(new Codex.Internal.CodeGeneration.Base.CodexSymetricKeyEntry()
            {
                Algorithm = 0,
                FootPrint = "f662ca1f-6f98-467b-8461-d358e9957e15",
                SecretKey = new byte[16],
                IV = null
            });
            #endregion
        }

    }


}
