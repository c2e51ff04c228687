src/bin/rl.dll: src/rl/new_rl.aspx.cs src/AccessDB/ADOX.cs
	mkdir -p src/bin
	mcs -t:library -r:System.Web -r:System.Data -out:$@ $^

test: src/bin/rl.dll
	./test.sh
