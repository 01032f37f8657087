/*
 * A singleton component that maps managed names to assets loaded either from asset bundles or from
 * Resources. On Start it downloads an asset-info JSON from BundleManager's download URL, registers
 * one bundle-backed entry per record, and moves a static status from NONE through
 * INITIALIZE_STARTED to INITIALIZED or ERROR. A name missing from the registry is registered
 * lazily as a Resources entry, but only once initialization has succeeded. Each frame, Update
 * polls pending bundle, asset and resource requests, which are held in static dictionaries keyed
 * by entry. Clear stops the coroutine, calls Unload on every entry and resets the status to NONE
 * so Initialize can run again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ObvaTro
{
	public class AssetManager : MonoSingleton<AssetManager>
	{
		/// <summary>
		/// Holds the last initialization failure message; Clear sets it to an empty string rather
		/// than back to null.
		/// </summary>
		private static string m_error = null;

		/// <summary>
		/// One record of the downloaded JSON. managedName becomes the registry key, and bundleName
		/// and assetPath say where the bundle-backed entry loads from.
		/// </summary>
		public class AssetInfo
		{
			public string bundleName;
			public string assetPath;
			public string managedName;

			public static string FILE_NAME { get { return "AssetInfo.txt"; } }
		}


		public enum STATUS
		{
			NONE,
			INITIALIZE_STARTED,
			INITIALIZED,
			ERROR,
		}

		/// <summary>
		/// Static, so it is shared by every caller of the static API; only Clear returns it to
		/// NONE.
		/// </summary>
		static private STATUS m_currentStatus = STATUS.NONE;
		static private STATUS currentStatus { get { return m_currentStatus; } set { m_currentStatus = value; } }

		public static string error { get { return m_error; } private set { m_error = value; } }

		public static bool isInitialized { get { return currentStatus == STATUS.INITIALIZED; } }
		public static bool isError { get { return currentStatus == STATUS.ERROR; } }


		void Start()
		{
			Initialize();
		}


		void Update()
		{
			ManagedAsset.UpdateManagedAssets();

			// AsyncAssetRequest entries are advanced only after initialization has finished,
			// either successfully or with an error; until then they wait.
			if( isInitialized || isError ) {
				AsyncAssetRequest.UpdateRequests();
			}
		}


		#region Initialize & Finalize

		void Initialize()
		{ 
			// Initialize runs once per cycle. A started, initialized or failed manager ignores
			// further calls until Clear resets the status to NONE.
			if( currentStatus != STATUS.NONE )
				return;

			currentStatus = STATUS.INITIALIZE_STARTED;

			StartCoroutine( CoInitialize() );
		}

		void Clear()
		{
			StopAllCoroutines();
			currentStatus	= STATUS.NONE;
			error			= string.Empty;

			ManagedAsset.ClearManagedAssets();
			AsyncAssetRequest.ClearRequests();
		}

		IEnumerator CoInitialize()
		{
			string assetInfoUrl = BundleManager.GetDownloadUrl( AssetInfo.FILE_NAME );

			// The WWW object is disposed when the block exits, which happens after its text has
			// been parsed or an error has been recorded.
			using( WWW www = new WWW( assetInfoUrl ) )
			{
				yield return www;

				// A download error leaves the manager in ERROR without registering any bundle
				// entries.
				if( string.IsNullOrEmpty( www.error ) == false ) {
					error = www.error;
					currentStatus = STATUS.ERROR;
					yield break;
				}

				try {
					ManagedAssetFromBundle.LoadFromJson( www.text );
				}
				catch( Exception e ) {
					error = e.Message;
					currentStatus = STATUS.ERROR;
					yield break;
				}
			}

			// This is reached only when the download succeeded and the JSON was parsed without
			// throwing.
			currentStatus = STATUS.INITIALIZED;
		}
		#endregion


		#region Assets
		public static void InitManager()
		{
			// This has an effect only when the status is NONE; see Initialize.
			Instance.Initialize();
		}

		public static void ClearManager()
		{
			// If no instance exists, the method returns without doing anything.
			if( IsInstantiated == false )
				return;

			Instance.Clear();
		}
		
		/// <summary>
		/// Loads the asset synchronously. It returns null when the name is unknown and cannot be
		/// registered, which includes every unknown name before initialization finishes.
		/// </summary>
		public static T LoadAsset<T>( string name ) where T : UnityEngine.Object
		{
			var asset = ManagedAsset.GetManagedAsset( name );

			if( asset == null ) {
				Debug.LogErrorFormat( "AssetManager.LoadAsset<{0}>( <color=#ff0000ff>'{1}'</color> ) - failed. not exist is asset!", typeof( T ), name );
				return default( T );
			}

			return asset.Load<T>();
		}


		public static AssetRequest<T> LoadAssetAsync<T>( string name ) where T : UnityEngine.Object
		{
			return new AssetRequest<T>( name );
		}


		public static void Unload( string name )
		{
			var asset = ManagedAsset.GetManagedAsset( name );

			if( asset == null ) {
				Debug.LogErrorFormat( "AssetManager.Unload( <color=#ff0000ff>'{0}'</color> ) - failed. not exist is asset!", name );
				return;
			}

			asset.Unload();
		}
		#endregion


		#region ManagedAssets
		/// <summary>
		/// Base class for registry entries. Each subclass keeps its own static table of in-flight
		/// requests, and those tables are polled from UpdateManagedAssets.
		/// </summary>
		public abstract class ManagedAsset : MemObject
		{
			public enum TYPE
			{
				RESOURCE,
				BUNDLE,
			}

			public TYPE type { get; private set; }
			public string name { get; private set; }	// managedName
			public UnityEngine.Object asset { get { return memoryObject; } }
			
			private string m_error = null;
			protected float m_progress = 0f;

			public string error { get { return m_error; } protected set { m_error = value; } }
			public float progress { get { return m_progress; } }

			/// <summary>
			/// A single registry, keyed by managed name, is shared by bundle and resource entries.
			/// </summary>
			protected static Dictionary<string, ManagedAsset> s_dicManagedAsset = new Dictionary<string, ManagedAsset>();
			

			/// <summary>
			/// Once an object is cached, it is reused and Caching is skipped. The `as T` cast
			/// yields null if the cached object is not a T.
			/// </summary>
			public T Load<T>() where T : UnityEngine.Object
			{
				if( asset == null )
					Caching<T>();

				return asset as T;
			}

			protected abstract void Caching<T>() where T : UnityEngine.Object;
			public abstract void LoadAsync<T>() where T : UnityEngine.Object;
			
			public ManagedAsset( TYPE managedType, string managedName )
			{
				this.type = managedType;
				this.name = managedName;
			}


			public static int Count { get { return s_dicManagedAsset.Count; } }
			public static ManagedAsset GetManagedAsset( string name )
			{
				ManagedAsset managedAsset = null;
				s_dicManagedAsset.TryGetValue( name, out managedAsset );

				// For example, "ui/icon.png" with no bundle entry is registered as resource
				// "ui/icon" under the key "ui/icon.png", so later lookups find it directly.
				if( managedAsset == null ) {
					if( currentStatus == STATUS.INITIALIZED ) {
						string resourceName = System.IO.Path.ChangeExtension( name, null );		// 확장자 제거
						managedAsset = ManagedAssetFromResource.AddManagedResource( resourceName, name );		// name은 확장자까지 있는 original이어야 한다
					}
					else {
						Debug.LogErrorFormat( "AssetManager is not initialized : current status is {0}.", currentStatus );
					}
				}
				return managedAsset;
			}
			
			

			public static void ClearManagedAssets()
			{
				// Pending requests are dropped first, so no later Update writes an object into an
				// entry that has just been unloaded and removed.
				ManagedAssetFromBundle.ClearRequests();
				ManagedAssetFromResource.ClearRequests();

				foreach( var managedAsset in s_dicManagedAsset.Values ) {
					managedAsset.Unload();
				}

				s_dicManagedAsset.Clear();
			}
			

			public static void UpdateManagedAssets()
			{
				ManagedAssetFromBundle.UpdateRequests();
				ManagedAssetFromResource.UpdateRequests();
			}

		}


		private class ManagedAssetFromBundle : ManagedAsset
		{
			public string bundleName { get; private set; }
			public string assetPath { get; private set; }

			/// <summary>
			/// Remembers the type passed to LoadAsync&lt;T&gt;, so that UpdateRequests can start
			/// the non-generic asset load with the same type once the bundle arrives.
			/// </summary>
			private System.Type assetType = null;


			/// <summary>
			/// An entry sits in at most one of these tables at a time: it stays in the bundle table
			/// while its bundle loads, then moves to the asset table.
			/// </summary>
			private static Dictionary<ManagedAssetFromBundle, AsyncBundleRequest> s_dictBundleRequests = new Dictionary<ManagedAssetFromBundle, AsyncBundleRequest>();
			private static Dictionary<ManagedAssetFromBundle, AssetBundleRequest> s_dictAssetRequests = new Dictionary<ManagedAssetFromBundle, AssetBundleRequest>();
			private static List<ManagedAssetFromBundle> s_listRemoveRequests = new List<ManagedAssetFromBundle>( 10 );


			public ManagedAssetFromBundle( string managedName, string bundleName, string assetPath ) : base( TYPE.BUNDLE, managedName )
			{
				this.bundleName = bundleName;
				this.assetPath = assetPath;
			}


			/// <summary>
			/// Synchronous path. If the bundle cannot be loaded, the failure is only logged: asset
			/// stays null and error is not set.
			/// </summary>
			protected override void Caching<T>()
			{
				var assetBundle = BundleManager.LoadBundle( bundleName );

				if( assetBundle == null ) {
					Debug.LogErrorFormat( "ManagedAssetFromBundle.Caching<{0}>() is failed. name = '{1}', assetPath = '{2}', bundleName = '{3}'", typeof( T ), name, assetPath, bundleName );
					return;
				}

				SetMemoryObject( assetBundle.LoadAsset<T>( assetPath ) );
			}


			public override void LoadAsync<T>()
			{
				// Calls are ignored while the asset is cached or already in flight, so repeated
				// calls start only one load.
				if( asset != null || s_dictBundleRequests.ContainsKey( this ) || s_dictAssetRequests.ContainsKey( this ) )
					return;

				error		= string.Empty;
				assetType	= typeof( T );
				m_progress	= 0f;

				var bundleRequest = BundleManager.LoadBundleAsync( bundleName );

				// If the bundle request has already completed, the asset request starts
				// immediately; otherwise the bundle request is left for UpdateRequests to poll.
				if( UpdateBundleRequest( bundleRequest ) == false ) {
					s_dictBundleRequests[this] = bundleRequest;
				}
				else {
					if( string.IsNullOrEmpty( error ) == false )
						return;

					var assetRequest = bundleRequest.assetBundle.LoadAssetAsync<T>( assetPath );

					if( UpdateAssetRequest( assetRequest ) == false ) {
						s_dictAssetRequests[this] = assetRequest;
					}
				}
			}


			public override void Release()
			{
				BundleManager.UnloadBundle( bundleName );
				m_progress = 0f;
			}


			private bool UpdateBundleRequest( AsyncBundleRequest bundleRequest )
			{
				// The bundle phase counts for 70% of progress and the asset phase for 30%. For
				// example, a bundle at 0.5 reports 0.35, and an asset at 0.5 reports 0.7 + 0.15 =
				// 0.85.
				m_progress = bundleRequest.progress * 0.7f;

				if( bundleRequest.isDone == false )
					return false;

				// The method returns true even on failure, so callers must check error before they
				// use the bundle.
				if( string.IsNullOrEmpty( bundleRequest.error ) == false ) {
					error = bundleRequest.error;
				}
				else if( bundleRequest.assetBundle == null ) {
					// objectFromBundle 요청이 실패했을 경우는 이미 AsyncBundleRequest에서 error를 뱉는다
					error = string.Format( "UpdateBundleRequest() - assetBundle is null. bundleName = '{0}', assetPath = '{1}'", bundleName, assetPath );
				}

				return true;
			}


			private bool UpdateAssetRequest( AssetBundleRequest assetRequest )
			{
				m_progress = 0.7f + assetRequest.progress * 0.3f;

				if( assetRequest.isDone == false )
					return false;

				if( assetRequest.asset == null ) {
					error = string.Format( "UpdateBundleRequest() - asset is null. bundleName = '{0}', assetPath = '{1}'", bundleName, assetPath );
				}
				else {
					SetMemoryObject( assetRequest.asset );
				}

				return true;
			}


			/// <summary>
			/// Runs in two passes. Finished keys are collected in a list and removed afterwards,
			/// because a dictionary cannot be modified while it is being enumerated.
			/// </summary>
			public static void UpdateRequests()
			{
				// BundleRequest가 있고
				s_listRemoveRequests.Clear();
				foreach( var request in s_dictBundleRequests ) {
					if( request.Key.UpdateBundleRequest( request.Value ) == false )
						continue;

					// BundleRequest가 완료되었다면, AssetRequest를 한다
					s_listRemoveRequests.Add( request.Key );

					if( string.IsNullOrEmpty( request.Key.error ) == true ) {	// bundle load가 error 나면 AssetRequest를 요청하지 않는다
						s_dictAssetRequests[request.Key] = request.Value.assetBundle.LoadAssetAsync( request.Key.assetPath, request.Key.assetType );
					}
				}

				foreach( var request in s_listRemoveRequests )
					s_dictBundleRequests.Remove( request );


				// 만일 BundleRequest의 AssetRequest가 완료되면
				s_listRemoveRequests.Clear();
				// An asset request started in the first pass is already polled here, within the
				// same call.
				foreach( var request in s_dictAssetRequests ) {
					if( request.Key.UpdateAssetRequest( request.Value ) == false )
						continue;

					s_listRemoveRequests.Add( request.Key );
				}

				foreach( var request in s_listRemoveRequests )
					s_dictAssetRequests.Remove( request );

			}


			public static void ClearRequests()
			{
				s_dictBundleRequests.Clear();
				s_dictAssetRequests.Clear();
				s_listRemoveRequests.Clear();
			}


			/// <summary>
			/// The outer JSON keys are ignored; the registry is keyed by each record's managedName.
			/// A duplicate name is logged, and the later record replaces the earlier one.
			/// </summary>
			public static void LoadFromJson( string json )
			{
				var dict = LitJson.JsonMapper.ToObject<Dictionary<string, AssetInfo>>( json );
				// If the JSON maps to null, the method returns and no bundle entries are
				// registered.
				if( dict == null )		//에셋번들이 없는경우도 있음
					return;

				foreach( var pair in dict ) {
					var ai = pair.Value;
					if( s_dicManagedAsset.ContainsKey( ai.managedName ) ) {
						Debug.LogErrorFormat( "{0} is already exist asset name.", pair.Value.managedName );
					}

					s_dicManagedAsset[ai.managedName] = new ManagedAssetFromBundle( ai.managedName, ai.bundleName, ai.assetPath );
				}
			}
		}


		/// <summary>
		/// An entry loaded with Resources.Load from resourceName, which is the managed name without
		/// its extension when created via GetManagedAsset.
		/// </summary>
		private class ManagedAssetFromResource : ManagedAsset
		{
			public string resourceName { get; private set; }


			private static Dictionary<ManagedAssetFromResource, ResourceRequest> s_dictResourceRequests = new Dictionary<ManagedAssetFromResource, ResourceRequest>();
			private static List<ManagedAssetFromResource> s_listRemoveRequests = new List<ManagedAssetFromResource>();


			public ManagedAssetFromResource( string managedName, string resourceName ) : base( TYPE.RESOURCE, managedName )
			{
				this.resourceName = resourceName;
			}


			protected override void Caching<T>()
			{
				// On failure, error is set and asset stays null, so a later Load tries again.
				SetMemoryObject( Resources.Load<T>( resourceName ) );

				if( asset == null ) {
					error = string.Format( "Caching<{0}>() is failed. '{1}' is not exist resource.", typeof( T ), resourceName );
					return;
				}
			}


			public override void LoadAsync<T>()
			{
				if( asset != null || s_dictResourceRequests.ContainsKey( this ) )
					return;

				m_progress = 0f;
				s_dictResourceRequests[this] = Resources.LoadAsync<T>( resourceName );
			}


			/// <summary>
			/// Unloads the cached object through Resources.UnloadAsset and resets progress.
			/// </summary>
			public override void Release()
			{
				UnityEngine.Resources.UnloadAsset( asset );			
				m_progress = 0f;
			}


			public static void UpdateRequests()
			{
				s_listRemoveRequests.Clear();
				foreach( var pair in s_dictResourceRequests ) {
					// Resource progress is copied as-is, with no phase weighting.
					pair.Key.m_progress = pair.Value.progress;

					if( pair.Value.isDone == false )
						continue;

					// A failed request still leaves the pending table. With asset null and nothing
					// in flight, a later LoadAsync can retry it.
					pair.Key.SetMemoryObject( pair.Value.asset );

					if( pair.Key.asset == null ) {
						pair.Key.error = string.Format( "UpdateRequests() is failed. '{0}' is not exist resource.", pair.Key.resourceName );
					}

					s_listRemoveRequests.Add( pair.Key );
				}

				foreach( var removeRequest in s_listRemoveRequests )
					s_dictResourceRequests.Remove( removeRequest );
			}


			public static void ClearRequests()
			{
				s_dictResourceRequests.Clear();
				s_listRemoveRequests.Clear();
			}


			/// <summary>
			/// Returns null for an empty resourceName or an existing key; an existing entry is
			/// never replaced. The managed name defaults to resourceName.
			/// </summary>
			public static ManagedAssetFromResource AddManagedResource( string resourceName, string managedName = null )
			{
				if( string.IsNullOrEmpty( resourceName ) )
					return null;

				if( string.IsNullOrEmpty( managedName ) )
					managedName = resourceName;

				if( s_dicManagedAsset.ContainsKey( managedName ) ) {
					Debug.LogErrorFormat( "ManagedAssetFromResource.AddManagedResource('{0}') is failed. the key '{1}' is already exist.", resourceName, managedName );
					return null;
				}


				ManagedAssetFromResource resourceMa = null;

				resourceMa = new ManagedAssetFromResource( managedName, resourceName );
				s_dicManagedAsset[managedName] = resourceMa;


				return resourceMa;
			}
		}
		#endregion
	}
}
