/*
 * Holds the lookup tables that turn request values of the enum-like types cchbm and cchbl into
 * service-name strings, and that turn strings back into cchbm values. Every name string comes from
 * cchcq.okpem and is stored once in a static readonly ServiceNameN field when the type initializer
 * runs. Each of the four dictionaries is built only on the first read of its property, cached in a
 * private nullable field, and returned as the same instance on every later read. The tables are
 * independent: filling one never fills another, and each getter reads only the static string
 * fields and cchcq.okpem.
 */
namespace DraroTec.ManagementEndpoint;

/// <summary>
/// Service names dictionary.
/// </summary>
internal static class ServiceNames
{
    /// <summary>
    /// Backing cache for ServiceNamesByRequest. It stays null until the first read of the property,
    /// and after that it holds the one dictionary that every caller shares.
    /// </summary>
    private static Dictionary<cchbm, string>? serviceNamesByRequest;

    /// <summary>
    /// Connects <see cref="cchbm"/> requests to service names.
    /// </summary>
    internal static Dictionary<cchbm, string> ServiceNamesByRequest
    {
        // Lazy getter. On the first call the field is null, so the table is built and stored, then
        // returned. On the second and later calls the null check fails and the same cached
        // instance comes back without a rebuild. Callers receive the mutable dictionary itself, so
        // an Add or Remove by any caller changes what every later caller sees.
        get
        {
            // The null test is the only signal that the table still has to be built. Nothing else
            // resets the field, so once it is set the table is never rebuilt.
            if (serviceNamesByRequest is null)
            {
                // The table is filled in a local variable and published only at the end.
                // Dictionary.Add throws ArgumentException on a duplicate key, and in that case the
                // field is never assigned. The next read then starts a fresh build, rather than
                // returning a half-filled table.
                Dictionary<cchbm, string> Dic = [];

                // Two distinct requests, xlveu and xlvev, both map to string.Empty. The values in
                // this table are therefore not unique, and searching it by value cannot tell those
                // two keys apart.
                Dic.Add(cchbm.xlveu, string.Empty);
                Dic.Add(cchbm.xlvev, string.Empty);
                // The entries read the static ServiceNameN fields. The type initializer has
                // already set these fields before any static member of the class runs, so none of
                // them is still null here. If this code were moved into a static field initializer
                // placed above those fields, textual initializer order would make them null.
                Dic.Add(cchbm.xlvfl, ServiceName102);
                Dic.Add(cchbm.xlvfm, ServiceName103);
                Dic.Add(cchbm.xlvfn, ServiceName104);
                Dic.Add(cchbm.xlvfo, ServiceName105);
                Dic.Add(cchbm.xlvfb, ServiceName107);
                Dic.Add(cchbm.xlvfc, ServiceName108);
                Dic.Add(cchbm.xlvfd, ServiceName109);
                Dic.Add(cchbm.xlvfe, ServiceName110);
                Dic.Add(cchbm.xlvff, ServiceName111);
                Dic.Add(cchbm.xlvfg, ServiceName112);
                Dic.Add(cchbm.xlvfp, ServiceName113);
                Dic.Add(cchbm.xlvfq, ServiceName114);
                Dic.Add(cchbm.xlvfr, ServiceName115);
                Dic.Add(cchbm.xlvfs, ServiceName116);
                // The order of the Add calls has no effect on lookups. Only the key-to-value pairs
                // matter, so entries can be regrouped freely as long as no key is added twice.
                Dic.Add(cchbm.xlvfj, ServiceName101);
                Dic.Add(cchbm.xlvfh, ServiceName98);
                Dic.Add(cchbm.xlvfk, ServiceName99);
                Dic.Add(cchbm.xlvfi, ServiceName100);
                Dic.Add(cchbm.xlvft, ServiceName85);
                Dic.Add(cchbm.xlvfu, ServiceName86);
                Dic.Add(cchbm.xlvfv, ServiceName87);
                Dic.Add(cchbm.xlvfw, ServiceName88);
                Dic.Add(cchbm.xlvfx, ServiceName89);
                Dic.Add(cchbm.xlvfy, ServiceName90);
                Dic.Add(cchbm.xlvfz, ServiceName91);
                Dic.Add(cchbm.xlvga, ServiceName92);
                Dic.Add(cchbm.xlvgb, ServiceName93);
                Dic.Add(cchbm.xlvgc, ServiceName94);
                Dic.Add(cchbm.xlvgd, ServiceName95);
                Dic.Add(cchbm.xlvge, ServiceName96);
                Dic.Add(cchbm.xlvgf, ServiceName97);
                Dic.Add(cchbm.xlvgu, ServiceName84);
                Dic.Add(cchbm.xlvgv, ServiceName80);
                Dic.Add(cchbm.xlvgw, ServiceName81);
                Dic.Add(cchbm.xlvgx, ServiceName82);
                Dic.Add(cchbm.xlvgt, ServiceName83);
                Dic.Add(cchbm.xlvgg, ServiceName67);
                Dic.Add(cchbm.xlvgh, ServiceName68);
                Dic.Add(cchbm.xlvgi, ServiceName69);
                Dic.Add(cchbm.xlvgj, ServiceName70);
                Dic.Add(cchbm.xlvgk, ServiceName71);
                Dic.Add(cchbm.xlvgl, ServiceName72);
                Dic.Add(cchbm.xlvgm, ServiceName73);
                Dic.Add(cchbm.xlvgn, ServiceName74);
                Dic.Add(cchbm.xlvgo, ServiceName75);
                Dic.Add(cchbm.xlvgp, ServiceName76);
                Dic.Add(cchbm.xlvgq, ServiceName77);
                Dic.Add(cchbm.xlvgr, ServiceName78);
                Dic.Add(cchbm.xlvgs, ServiceName79);
                Dic.Add(cchbm.xlvhq, ServiceName59);
                Dic.Add(cchbm.xlvhr, ServiceName60);
                Dic.Add(cchbm.xlvhs, ServiceName61);
                Dic.Add(cchbm.xlvht, ServiceName62);
                Dic.Add(cchbm.xlvhp, ServiceName58);
                Dic.Add(cchbm.xlvgy, ServiceName45);
                Dic.Add(cchbm.xlvgz, ServiceName46);
                Dic.Add(cchbm.xlvha, ServiceName47);
                Dic.Add(cchbm.xlvhb, ServiceName48);
                Dic.Add(cchbm.xlvhc, ServiceName49);
                Dic.Add(cchbm.xlvhd, ServiceName50);
                Dic.Add(cchbm.xlvhe, ServiceName51);
                Dic.Add(cchbm.xlvhf, ServiceName52);
                Dic.Add(cchbm.xlvhh, ServiceName53);
                Dic.Add(cchbm.xlvhi, ServiceName54);
                Dic.Add(cchbm.xlvhj, ServiceName55);
                Dic.Add(cchbm.xlvhk, ServiceName56);
                Dic.Add(cchbm.xlvhg, ServiceName57);
                Dic.Add(cchbm.xlvhl, ServiceName63);
                Dic.Add(cchbm.xlvhm, ServiceName64);
                Dic.Add(cchbm.xlvhn, ServiceName65);
                Dic.Add(cchbm.xlvho, ServiceName66);
                // The keys from xlvhu through xlvip map to ServiceName23 through ServiceName44.
                // The string keys of RequestsByOtherName resolve to these same requests, so those
                // names can be chained through this table.
                Dic.Add(cchbm.xlvii, ServiceName37);
                Dic.Add(cchbm.xlvij, ServiceName38);
                Dic.Add(cchbm.xlvik, ServiceName39);
                Dic.Add(cchbm.xlvil, ServiceName40);
                Dic.Add(cchbm.xlvih, ServiceName36);
                Dic.Add(cchbm.xlvhu, ServiceName23);
                Dic.Add(cchbm.xlvhv, ServiceName24);
                Dic.Add(cchbm.xlvhw, ServiceName25);
                Dic.Add(cchbm.xlvhx, ServiceName26);
                Dic.Add(cchbm.xlvhy, ServiceName27);
                Dic.Add(cchbm.xlvhz, ServiceName28);
                Dic.Add(cchbm.xlvia, ServiceName29);
                Dic.Add(cchbm.xlvib, ServiceName30);
                Dic.Add(cchbm.xlvid, ServiceName32);
                Dic.Add(cchbm.xlvie, ServiceName33);
                Dic.Add(cchbm.xlvif, ServiceName34);
                Dic.Add(cchbm.xlvig, ServiceName35);
                Dic.Add(cchbm.xlvic, ServiceName31);
                Dic.Add(cchbm.xlvim, ServiceName41);
                Dic.Add(cchbm.xlvin, ServiceName42);
                Dic.Add(cchbm.xlvio, ServiceName43);
                Dic.Add(cchbm.xlvip, ServiceName44);
                // The keys from xlviq through xlvjl map to ServiceName1 through ServiceName22, but
                // they skip ServiceName14 to ServiceName18. The cchbm members xlvjd to xlvjh have
                // no entry here. Looking them up with the indexer throws KeyNotFoundException,
                // while TryGetValue returns false.
                Dic.Add(cchbm.xlviq, ServiceName1);
                Dic.Add(cchbm.xlvir, ServiceName2);
                Dic.Add(cchbm.xlvis, ServiceName3);
                Dic.Add(cchbm.xlvit, ServiceName4);
                Dic.Add(cchbm.xlviu, ServiceName5);
                Dic.Add(cchbm.xlviv, ServiceName6);
                Dic.Add(cchbm.xlviw, ServiceName7);
                Dic.Add(cchbm.xlvix, ServiceName8);
                Dic.Add(cchbm.xlviz, ServiceName10);
                Dic.Add(cchbm.xlvja, ServiceName11);
                Dic.Add(cchbm.xlvjb, ServiceName12);
                Dic.Add(cchbm.xlvjc, ServiceName13);
                Dic.Add(cchbm.xlviy, ServiceName9);
                Dic.Add(cchbm.xlvji, ServiceName19);
                Dic.Add(cchbm.xlvjj, ServiceName20);
                Dic.Add(cchbm.xlvjk, ServiceName21);
                Dic.Add(cchbm.xlvjl, ServiceName22);

                // The field is assigned only after every Add has succeeded. From then on the null
                // check short-circuits and the getter returns this instance.
                serviceNamesByRequest = Dic;
            }

            // On both paths the getter returns the cached field, so the first caller and every
            // later caller get the same object reference.
            return serviceNamesByRequest;
        }
    }

    /// <summary>
    /// Backing cache for ServiceNamesByOtherRequest. It works like serviceNamesByRequest but is
    /// keyed by cchbl, and it is built and cached on its own, independent of the cchbm tables.
    /// </summary>
    private static Dictionary<cchbl, string>? serviceNamesByOtherRequest;

    /// <summary>
    /// Connects <see cref="cchbl"/> requests to service names.
    /// </summary>
    internal static Dictionary<cchbl, string> ServiceNamesByOtherRequest
    {
        // Uses the same lazy pattern as ServiceNamesByRequest: build once into a local, store it
        // in the field, then return the cached instance. A duplicate key throws from Add and
        // leaves the field null, so the next read rebuilds the table.
        get
        {
            // The null check on the cache field decides whether this call builds the table or
            // simply returns the stored one.
            if (serviceNamesByOtherRequest is null)
            {
                Dictionary<cchbl, string> Dic = [];

                // Only cymcc maps to string.Empty in this table, whereas the cchbm table has two
                // keys that do. No other key here yields an empty name.
                Dic.Add(cchbl.cymcc, string.Empty);
                // For most entries, the cchbl key and the matching cchbm key in
                // ServiceNamesByRequest map to the same ServiceNameN field. Two different request
                // types can therefore resolve to one identical string instance.
                Dic.Add(cchbl.cymci, ServiceName102);
                Dic.Add(cchbl.cymcj, ServiceName103);
                Dic.Add(cchbl.cymck, ServiceName104);
                Dic.Add(cchbl.cymcl, ServiceName105);
                Dic.Add(cchbl.cymcm, ServiceName107);
                Dic.Add(cchbl.cymcn, ServiceName108);
                Dic.Add(cchbl.cymco, ServiceName109);
                Dic.Add(cchbl.cymcp, ServiceName110);
                // ServiceName106 is reached only through cchbl.cymcq. The cchbm table has no key
                // that maps to it, so this name cannot be obtained from a cchbm request.
                Dic.Add(cchbl.cymcq, ServiceName106);
                Dic.Add(cchbl.cymcr, ServiceName111);
                Dic.Add(cchbl.cymcs, ServiceName112);
                Dic.Add(cchbl.cymct, ServiceName113);
                Dic.Add(cchbl.cymcu, ServiceName114);
                Dic.Add(cchbl.cymcv, ServiceName115);
                Dic.Add(cchbl.cymcw, ServiceName116);
                // Entries are not in key order. Here cymda is added before cymcx, cymcy and cymcz,
                // and this has no effect because Dictionary lookups do not depend on insertion
                // order.
                Dic.Add(cchbl.cymda, ServiceName101);
                Dic.Add(cchbl.cymcx, ServiceName98);
                Dic.Add(cchbl.cymcy, ServiceName99);
                Dic.Add(cchbl.cymcz, ServiceName100);
                Dic.Add(cchbl.cymdb, ServiceName85);
                Dic.Add(cchbl.cymdc, ServiceName86);
                Dic.Add(cchbl.cymdd, ServiceName87);
                Dic.Add(cchbl.cymde, ServiceName88);
                Dic.Add(cchbl.cymdf, ServiceName89);
                Dic.Add(cchbl.cymdg, ServiceName90);
                Dic.Add(cchbl.cymdh, ServiceName91);
                Dic.Add(cchbl.cymdi, ServiceName92);
                Dic.Add(cchbl.cymdj, ServiceName93);
                Dic.Add(cchbl.cymdk, ServiceName94);
                Dic.Add(cchbl.cymdl, ServiceName95);
                Dic.Add(cchbl.cymdm, ServiceName96);
                Dic.Add(cchbl.cymdn, ServiceName97);
                Dic.Add(cchbl.cymdq, ServiceName84);
                Dic.Add(cchbl.cymdo, ServiceName80);
                Dic.Add(cchbl.cymdp, ServiceName81);
                Dic.Add(cchbl.cymds, ServiceName82);
                Dic.Add(cchbl.cymdr, ServiceName83);
                Dic.Add(cchbl.cymdt, ServiceName67);
                Dic.Add(cchbl.cymdu, ServiceName68);
                Dic.Add(cchbl.cymdv, ServiceName69);
                Dic.Add(cchbl.cymdw, ServiceName70);
                Dic.Add(cchbl.cymdx, ServiceName71);
                Dic.Add(cchbl.cymdy, ServiceName72);
                Dic.Add(cchbl.cymdz, ServiceName73);
                Dic.Add(cchbl.cymea, ServiceName74);
                Dic.Add(cchbl.cymeb, ServiceName75);
                Dic.Add(cchbl.cymec, ServiceName76);
                Dic.Add(cchbl.cymed, ServiceName77);
                Dic.Add(cchbl.cymee, ServiceName78);
                Dic.Add(cchbl.cymef, ServiceName79);
                Dic.Add(cchbl.cymeh, ServiceName59);
                Dic.Add(cchbl.cymei, ServiceName60);
                Dic.Add(cchbl.cymej, ServiceName61);
                Dic.Add(cchbl.cymek, ServiceName62);
                Dic.Add(cchbl.cymeg, ServiceName58);
                Dic.Add(cchbl.cymel, ServiceName45);
                Dic.Add(cchbl.cymem, ServiceName46);
                Dic.Add(cchbl.cymen, ServiceName47);
                Dic.Add(cchbl.cymeo, ServiceName48);
                Dic.Add(cchbl.cymep, ServiceName49);
                Dic.Add(cchbl.cymeq, ServiceName50);
                Dic.Add(cchbl.cymer, ServiceName51);
                Dic.Add(cchbl.cymes, ServiceName52);
                Dic.Add(cchbl.cymet, ServiceName53);
                Dic.Add(cchbl.cymeu, ServiceName54);
                Dic.Add(cchbl.cymev, ServiceName55);
                Dic.Add(cchbl.cymew, ServiceName56);
                Dic.Add(cchbl.cymex, ServiceName57);
                Dic.Add(cchbl.cymey, ServiceName63);
                Dic.Add(cchbl.cymez, ServiceName64);
                Dic.Add(cchbl.cymfa, ServiceName65);
                Dic.Add(cchbl.cymfb, ServiceName66);

                // The table is published only after all the Add calls have completed, so every
                // caller sees the full set of cchbl keys, including cymcc with its empty value.
                serviceNamesByOtherRequest = Dic;
            }

            // The getter returns the shared cached dictionary. A key that is missing makes the
            // indexer throw KeyNotFoundException, so a caller that is unsure about a key should
            // use TryGetValue.
            return serviceNamesByOtherRequest;
        }
    }

    /// <summary>
    /// Backing cache for RequestsByName, which maps strings to cchbm values. Like the other caches,
    /// it stays null until the first read of the property.
    /// </summary>
    private static Dictionary<string, cchbm>? requestsByName;

    /// <summary>
    /// Connects strings to <see cref="cchbm"/> requests.
    /// </summary>
    internal static Dictionary<string, cchbm> RequestsByName
    {
        // Uses the same lazy build-and-cache getter as the other tables. The keys are strings
        // produced by cchcq.okpem calls, so this table is only as complete and duplicate-free as
        // the strings those calls return.
        get
        {
            if (requestsByName is null)
            {
                Dictionary<string, cchbm> Dic = [];

                // The empty string maps to xlveu. Together with ServiceNamesByRequest this gives a
                // closed round trip: xlveu gives string.Empty, and string.Empty gives xlveu again.
                // The same trip from xlvev lands on xlveu rather than on xlvev.
                Dic.Add(string.Empty, cchbm.xlveu);
                // Each key is computed by calling cchcq.okpem while the table is built. If two
                // calls return equal strings, Add throws ArgumentException, the cache stays null,
                // and every later read of the property repeats the same failing build.
                Dic.Add(cchcq.okpem(9417), cchbm.xlvgy);
                Dic.Add(cchcq.okpem(9360), cchbm.xlvgz);
                Dic.Add(cchcq.okpem(9370), cchbm.xlvha);
                Dic.Add(cchcq.okpem(9316), cchbm.xlvhb);
                Dic.Add(cchcq.okpem(9326), cchbm.xlvhc);
                Dic.Add(cchcq.okpem(9336), cchbm.xlvhd);
                Dic.Add(cchcq.okpem(9300), cchbm.xlvhe);
                Dic.Add(cchcq.okpem(9936), cchbm.xlvhf);
                Dic.Add(cchcq.okpem(9946), cchbm.xlvhh);
                Dic.Add(cchcq.okpem(9892), cchbm.xlvhi);
                Dic.Add(cchcq.okpem(9902), cchbm.xlvhj);
                Dic.Add(cchcq.okpem(10170), cchbm.xlvhk);
                Dic.Add(cchcq.okpem(10129), cchbm.xlvhg);
                // xlvhq is added before xlvhp, but the order in which requests are added does not
                // matter to lookups. Only the string-to-request pairs count.
                Dic.Add(cchcq.okpem(10030), cchbm.xlvhq);
                Dic.Add(cchcq.okpem(10040), cchbm.xlvhp);
                Dic.Add(cchcq.okpem(9986), cchbm.xlvhr);
                Dic.Add(cchcq.okpem(9996), cchbm.xlvhs);
                Dic.Add(cchcq.okpem(10006), cchbm.xlvht);
                Dic.Add(cchcq.okpem(8416), cchbm.xlvgg);
                Dic.Add(cchcq.okpem(8426), cchbm.xlvgh);
                Dic.Add(cchcq.okpem(8436), cchbm.xlvgi);
                Dic.Add(cchcq.okpem(8446), cchbm.xlvgj);
                Dic.Add(cchcq.okpem(8392), cchbm.xlvgk);
                Dic.Add(cchcq.okpem(8402), cchbm.xlvgl);
                Dic.Add(cchcq.okpem(8412), cchbm.xlvgm);
                Dic.Add(cchcq.okpem(8358), cchbm.xlvgn);
                Dic.Add(cchcq.okpem(8378), cchbm.xlvgo);
                Dic.Add(cchcq.okpem(8349), cchbm.xlvgp);
                Dic.Add(cchcq.okpem(8276), cchbm.xlvgq);
                Dic.Add(cchcq.okpem(8225), cchbm.xlvgr);
                Dic.Add(cchcq.okpem(8214), cchbm.xlvgs);
                // Several cchbm values that appear here, from xlvgu down to xlvgf, are also keys
                // in ServiceNamesByRequest. For these, a string can be resolved to a request and
                // the request then resolved to a service name.
                Dic.Add(cchcq.okpem(8672), cchbm.xlvgu);
                Dic.Add(cchcq.okpem(8682), cchbm.xlvgt);
                Dic.Add(cchcq.okpem(8692), cchbm.xlvgv);
                Dic.Add(cchcq.okpem(8702), cchbm.xlvgw);
                Dic.Add(cchcq.okpem(8648), cchbm.xlvgx);
                Dic.Add(cchcq.okpem(8658), cchbm.xlvfi);
                Dic.Add(cchcq.okpem(8668), cchbm.xlvfj);
                Dic.Add(cchcq.okpem(8614), cchbm.xlvfh);
                Dic.Add(cchcq.okpem(8624), cchbm.xlvfk);
                Dic.Add(cchcq.okpem(8634), cchbm.xlvft);
                Dic.Add(cchcq.okpem(8580), cchbm.xlvfu);
                Dic.Add(cchcq.okpem(8590), cchbm.xlvfv);
                Dic.Add(cchcq.okpem(8600), cchbm.xlvfw);
                Dic.Add(cchcq.okpem(8546), cchbm.xlvfx);
                Dic.Add(cchcq.okpem(8563), cchbm.xlvfy);
                Dic.Add(cchcq.okpem(8573), cchbm.xlvfz);
                Dic.Add(cchcq.okpem(8519), cchbm.xlvga);
                Dic.Add(cchcq.okpem(8529), cchbm.xlvgb);
                Dic.Add(cchcq.okpem(8539), cchbm.xlvgc);
                Dic.Add(cchcq.okpem(8492), cchbm.xlvgd);
                Dic.Add(cchcq.okpem(8900), cchbm.xlvge);
                Dic.Add(cchcq.okpem(8910), cchbm.xlvgf);

                // The dictionary is stored only after every key has been added, so a failed Add
                // leaves the field null and no partial table is ever cached.
                requestsByName = Dic;
            }

            // Returns the shared instance. Dictionary uses the default string comparer here, so
            // keys match exactly and case-sensitively.
            return requestsByName;
        }
    }

    /// <summary>
    /// Backing cache for RequestsByOtherName. This is a second string-to-cchbm table with its own
    /// keys, built and cached separately from RequestsByName.
    /// </summary>
    private static Dictionary<string, cchbm>? requestsByOtherName;

    /// <summary>
    /// Connects strings to <see cref="cchbm"/> requests.
    /// </summary>
    internal static Dictionary<string, cchbm> RequestsByOtherName
    {
        // Same lazy pattern as the other getters. The table is filled in a local, stored only when
        // it is complete, and served from the cache on every later read.
        get
        {
            if (requestsByOtherName is null)
            {
                Dictionary<string, cchbm> Dic = [];

                // The empty string again maps to xlveu, so both string tables resolve an empty
                // name to the same request.
                Dic.Add(string.Empty, cchbm.xlveu);
                // The requests xlvjd through xlvjh are reachable from strings only through this
                // table. ServiceNamesByRequest has no key for them, so chaining a name lookup with
                // a service-name lookup finds nothing for these five.
                Dic.Add(cchcq.okpem(8889), cchbm.xlvjd);
                Dic.Add(cchcq.okpem(8848), cchbm.xlvje);
                Dic.Add(cchcq.okpem(8777), cchbm.xlvjf);
                Dic.Add(cchcq.okpem(8755), cchbm.xlvjg);
                Dic.Add(cchcq.okpem(8707), cchbm.xlvjh);
                // From here the table reaches xlviq through xlvjl, and later xlvhu through xlvip.
                // These are cchbm values that RequestsByName does not contain.
                Dic.Add(cchcq.okpem(8723), cchbm.xlviq);
                Dic.Add(cchcq.okpem(9192), cchbm.xlvir);
                Dic.Add(cchcq.okpem(9207), cchbm.xlvis);
                Dic.Add(cchcq.okpem(9160), cchbm.xlvit);
                Dic.Add(cchcq.okpem(9177), cchbm.xlviu);
                Dic.Add(cchcq.okpem(9135), cchbm.xlviv);
                Dic.Add(cchcq.okpem(9056), cchbm.xlviw);
                Dic.Add(cchcq.okpem(9074), cchbm.xlvix);
                Dic.Add(cchcq.okpem(9028), cchbm.xlviy);
                Dic.Add(cchcq.okpem(8993), cchbm.xlviz);
                Dic.Add(cchcq.okpem(9018), cchbm.xlvja);
                Dic.Add(cchcq.okpem(8973), cchbm.xlvjb);
                Dic.Add(cchcq.okpem(11492), cchbm.xlvjc);
                Dic.Add(cchcq.okpem(11516), cchbm.xlvji);
                Dic.Add(cchcq.okpem(11472), cchbm.xlvjj);
                Dic.Add(cchcq.okpem(11428), cchbm.xlvjk);
                Dic.Add(cchcq.okpem(11402), cchbm.xlvjl);
                Dic.Add(cchcq.okpem(11379), cchbm.xlvhu);
                Dic.Add(cchcq.okpem(11338), cchbm.xlvhv);
                Dic.Add(cchcq.okpem(11353), cchbm.xlvhw);
                Dic.Add(cchcq.okpem(11306), cchbm.xlvhx);
                Dic.Add(cchcq.okpem(11323), cchbm.xlvhy);
                Dic.Add(cchcq.okpem(11281), cchbm.xlvhz);
                Dic.Add(cchcq.okpem(11745), cchbm.xlvia);
                Dic.Add(cchcq.okpem(11766), cchbm.xlvib);
                Dic.Add(cchcq.okpem(11720), cchbm.xlvic);
                Dic.Add(cchcq.okpem(11685), cchbm.xlvid);
                Dic.Add(cchcq.okpem(11660), cchbm.xlvie);
                Dic.Add(cchcq.okpem(11618), cchbm.xlvif);
                Dic.Add(cchcq.okpem(11639), cchbm.xlvig);
                Dic.Add(cchcq.okpem(11596), cchbm.xlvim);
                Dic.Add(cchcq.okpem(11556), cchbm.xlvin);
                Dic.Add(cchcq.okpem(11576), cchbm.xlvio);
                Dic.Add(cchcq.okpem(11542), cchbm.xlvip);
                Dic.Add(cchcq.okpem(12020), cchbm.xlvih);
                Dic.Add(cchcq.okpem(11974), cchbm.xlvii);
                Dic.Add(cchcq.okpem(11994), cchbm.xlvij);
                Dic.Add(cchcq.okpem(11944), cchbm.xlvik);
                Dic.Add(cchcq.okpem(11960), cchbm.xlvil);
                // From here on, the requests xlvgy through xlvht are also values in
                // RequestsByName. Each of these requests is reached by one key in each of the two
                // string tables, and the two tables are looked up independently.
                Dic.Add(cchcq.okpem(11912), cchbm.xlvgy);
                Dic.Add(cchcq.okpem(11933), cchbm.xlvgz);
                Dic.Add(cchcq.okpem(11884), cchbm.xlvha);
                Dic.Add(cchcq.okpem(11901), cchbm.xlvhb);
                Dic.Add(cchcq.okpem(11854), cchbm.xlvhc);
                Dic.Add(cchcq.okpem(11812), cchbm.xlvhd);
                Dic.Add(cchcq.okpem(11828), cchbm.xlvhe);
                Dic.Add(cchcq.okpem(11782), cchbm.xlvhf);
                Dic.Add(cchcq.okpem(11800), cchbm.xlvhg);
                Dic.Add(cchcq.okpem(12277), cchbm.xlvhh);
                Dic.Add(cchcq.okpem(12238), cchbm.xlvhi);
                Dic.Add(cchcq.okpem(12193), cchbm.xlvhj);
                Dic.Add(cchcq.okpem(12214), cchbm.xlvhk);
                Dic.Add(cchcq.okpem(12171), cchbm.xlvhl);
                Dic.Add(cchcq.okpem(12191), cchbm.xlvhm);
                Dic.Add(cchcq.okpem(12147), cchbm.xlvhn);
                Dic.Add(cchcq.okpem(12113), cchbm.xlvho);
                Dic.Add(cchcq.okpem(12079), cchbm.xlvhp);
                Dic.Add(cchcq.okpem(12033), cchbm.xlvhq);
                Dic.Add(cchcq.okpem(12053), cchbm.xlvhr);
                Dic.Add(cchcq.okpem(10467), cchbm.xlvhs);
                Dic.Add(cchcq.okpem(10483), cchbm.xlvht);

                // The table is published only after all the Add calls have succeeded, which
                // matches the other three getters.
                requestsByOtherName = Dic;
            }

            // The getter returns the cached dictionary, so a lookup with a key that is not listed
            // must use TryGetValue to avoid a KeyNotFoundException from the indexer.
            return requestsByOtherName;
        }
    }

    /// <summary>
    /// Each ServiceNameN field is set once by the type initializer from the result of a cchcq.okpem
    /// call. If any of these calls throws, the runtime raises TypeInitializationException, and
    /// every later use of this class in the process fails the same way.
    /// </summary>
    internal static readonly string ServiceName1 = cchcq.okpem(10435);
    internal static readonly string ServiceName2 = cchcq.okpem(13505);
    internal static readonly string ServiceName3 = cchcq.okpem(12522);
    internal static readonly string ServiceName4 = cchcq.okpem(13077);
    internal static readonly string ServiceName5 = cchcq.okpem(16137);
    internal static readonly string ServiceName6 = cchcq.okpem(15161);
    internal static readonly string ServiceName7 = cchcq.okpem(1827);
    internal static readonly string ServiceName8 = cchcq.okpem(847);
    internal static readonly string ServiceName9 = cchcq.okpem(3908);
    internal static readonly string ServiceName10 = cchcq.okpem(2889);
    internal static readonly string ServiceName11 = cchcq.okpem(5955);
    internal static readonly string ServiceName12 = cchcq.okpem(4983);
    internal static readonly string ServiceName13 = cchcq.okpem(8045);
    /// <summary>
    /// The numbers in the field names only tell the fields apart. The dictionaries above refer to
    /// each field by name, so renumbering a field means updating every Add that refers to it.
    /// </summary>
    internal static readonly string ServiceName14 = cchcq.okpem(7020);
    internal static readonly string ServiceName15 = cchcq.okpem(26525);
    internal static readonly string ServiceName16 = cchcq.okpem(25488);
    internal static readonly string ServiceName17 = cchcq.okpem(28605);
    internal static readonly string ServiceName18 = cchcq.okpem(27564);
    internal static readonly string ServiceName19 = cchcq.okpem(30628);
    internal static readonly string ServiceName20 = cchcq.okpem(29657);
    internal static readonly string ServiceName21 = cchcq.okpem(32727);
    internal static readonly string ServiceName22 = cchcq.okpem(31706);
    internal static readonly string ServiceName23 = cchcq.okpem(18342);
    internal static readonly string ServiceName24 = cchcq.okpem(17347);
    internal static readonly string ServiceName25 = cchcq.okpem(20460);
    internal static readonly string ServiceName26 = cchcq.okpem(18967);
    internal static readonly string ServiceName27 = cchcq.okpem(22027);
    internal static readonly string ServiceName28 = cchcq.okpem(21051);
    internal static readonly string ServiceName29 = cchcq.okpem(24101);
    internal static readonly string ServiceName30 = cchcq.okpem(23121);
    internal static readonly string ServiceName31 = cchcq.okpem(42566);
    internal static readonly string ServiceName32 = cchcq.okpem(41547);
    internal static readonly string ServiceName33 = cchcq.okpem(44625);
    internal static readonly string ServiceName34 = cchcq.okpem(43589);
    internal static readonly string ServiceName35 = cchcq.okpem(46715);
    internal static readonly string ServiceName36 = cchcq.okpem(45690);
    internal static readonly string ServiceName37 = cchcq.okpem(48747);
    internal static readonly string ServiceName38 = cchcq.okpem(47774);
    internal static readonly string ServiceName39 = cchcq.okpem(34443);
    internal static readonly string ServiceName40 = cchcq.okpem(33466);
    internal static readonly string ServiceName41 = cchcq.okpem(36530);
    internal static readonly string ServiceName42 = cchcq.okpem(35495);
    internal static readonly string ServiceName43 = cchcq.okpem(38565);
    internal static readonly string ServiceName44 = cchcq.okpem(37544);
    internal static readonly string ServiceName45 = cchcq.okpem(40628);
    internal static readonly string ServiceName46 = cchcq.okpem(39531);
    internal static readonly string ServiceName47 = cchcq.okpem(58892);
    internal static readonly string ServiceName48 = cchcq.okpem(58367);
    internal static readonly string ServiceName49 = cchcq.okpem(61291);
    internal static readonly string ServiceName50 = cchcq.okpem(60179);
    internal static readonly string ServiceName51 = cchcq.okpem(61621);
    internal static readonly string ServiceName52 = cchcq.okpem(64601);
    internal static readonly string ServiceName53 = cchcq.okpem(63942);
    internal static readonly string ServiceName54 = cchcq.okpem(50552);
    internal static readonly string ServiceName55 = cchcq.okpem(49892);
    internal static readonly string ServiceName56 = cchcq.okpem(52882);
    internal static readonly string ServiceName57 = cchcq.okpem(51721);
    internal static readonly string ServiceName58 = cchcq.okpem(55174);
    internal static readonly string ServiceName59 = cchcq.okpem(54063);
    internal static readonly string ServiceName60 = cchcq.okpem(55511);
    internal static readonly string ServiceName61 = cchcq.okpem(74876);
    internal static readonly string ServiceName62 = cchcq.okpem(74211);
    internal static readonly string ServiceName63 = cchcq.okpem(77203);
    internal static readonly string ServiceName64 = cchcq.okpem(76045);
    internal static readonly string ServiceName65 = cchcq.okpem(79504);
    internal static readonly string ServiceName66 = cchcq.okpem(78347);
    internal static readonly string ServiceName67 = cchcq.okpem(81807);
    internal static readonly string ServiceName68 = cchcq.okpem(80682);
    internal static readonly string ServiceName69 = cchcq.okpem(65791);
    internal static readonly string ServiceName70 = cchcq.okpem(68758);
    internal static readonly string ServiceName71 = cchcq.okpem(67638);
    internal static readonly string ServiceName72 = cchcq.okpem(71122);
    internal static readonly string ServiceName73 = cchcq.okpem(69992);
    internal static readonly string ServiceName74 = cchcq.okpem(72960);
    internal static readonly string ServiceName75 = cchcq.okpem(72429);
    internal static readonly string ServiceName76 = cchcq.okpem(91795);
    internal static readonly string ServiceName77 = cchcq.okpem(90675);
    internal static readonly string ServiceName78 = cchcq.okpem(94165);
    internal static readonly string ServiceName79 = cchcq.okpem(92992);
    internal static readonly string ServiceName80 = cchcq.okpem(94448);
    internal static readonly string ServiceName81 = cchcq.okpem(97403);
    internal static readonly string ServiceName82 = cchcq.okpem(96280);
    internal static readonly string ServiceName83 = cchcq.okpem(83390);
    internal static readonly string ServiceName84 = cchcq.okpem(82269);
    internal static readonly string ServiceName85 = cchcq.okpem(85755);
    internal static readonly string ServiceName86 = cchcq.okpem(84629);
    internal static readonly string ServiceName87 = cchcq.okpem(87594);
    internal static readonly string ServiceName88 = cchcq.okpem(86977);
    internal static readonly string ServiceName89 = cchcq.okpem(89971);
    internal static readonly string ServiceName90 = cchcq.okpem(88890);
    internal static readonly string ServiceName91 = cchcq.okpem(106704);
    internal static readonly string ServiceName92 = cchcq.okpem(109672);
    internal static readonly string ServiceName93 = cchcq.okpem(108571);
    internal static readonly string ServiceName94 = cchcq.okpem(112059);
    internal static readonly string ServiceName95 = cchcq.okpem(110888);
    internal static readonly string ServiceName96 = cchcq.okpem(114391);
    internal static readonly string ServiceName97 = cchcq.okpem(113185);
    internal static readonly string ServiceName98 = cchcq.okpem(100314);
    internal static readonly string ServiceName99 = cchcq.okpem(99174);
    internal static readonly string ServiceName100 = cchcq.okpem(102204);
    internal static readonly string ServiceName101 = cchcq.okpem(103632);
    internal static readonly string ServiceName102 = cchcq.okpem(102508);
    internal static readonly string ServiceName103 = cchcq.okpem(105956);
    internal static readonly string ServiceName104 = cchcq.okpem(104809);
    internal static readonly string ServiceName105 = cchcq.okpem(124656);
    /// <summary>
    /// ServiceName106 is referenced only by the cchbl table, through the cymcq entry.
    /// </summary>
    internal static readonly string ServiceName106 = cchcq.okpem(123428);
    internal static readonly string ServiceName107 = cchcq.okpem(126954);
    internal static readonly string ServiceName108 = cchcq.okpem(125834);
    internal static readonly string ServiceName109 = cchcq.okpem(128863);
    internal static readonly string ServiceName110 = cchcq.okpem(130294);
    internal static readonly string ServiceName111 = cchcq.okpem(129174);
    internal static readonly string ServiceName112 = cchcq.okpem(115826);
    internal static readonly string ServiceName113 = cchcq.okpem(114768);
    internal static readonly string ServiceName114 = cchcq.okpem(118250);
    internal static readonly string ServiceName115 = cchcq.okpem(117137);
    internal static readonly string ServiceName116 = cchcq.okpem(120122);
    internal static readonly string ServiceName117 = cchcq.okpem(119486);
    /// <summary>
    /// Because the fields are readonly they cannot be reassigned after type initialization. Every
    /// dictionary entry that refers to a field therefore keeps pointing to the same string for the
    /// life of the process.
    /// </summary>
    internal static readonly string ServiceName118 = cchcq.okpem(122457);
}
